/*
 * Wraps the server's payroll calculation parameters API in typed async calls for the front end.
 * Each method builds a URL from the base path set in the constructor and sends the request through
 * the inherited httpSvc helper. It passes toasterShowError as the error handler and returns the
 * response's Model. Create, update and delete also pass one of the private callbacks below, which
 * show a success toast.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.Core.Models;
using Sotsera.Blazor.Toaster.Core.Models;
using System;
using System.Net.Http.Json;
using System.Threading.Tasks;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

public class SymvasiParametroiYpologismouMisthodosiasHttpService : CrudHttpService<SymvasiParametroiYpologismouMisthodosiasDto,int>
{
    public SymvasiParametroiYpologismouMisthodosiasHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        // Every method appends its action segment to this path. For example, GetById with Id 5
        // requests "/api/ParametroiYpologismouMisthodosias/GetById/5".
        this.baseUrl = "/api/ParametroiYpologismouMisthodosias";
    }

    public async Task<Subset<SymvasiParametroiYpologismouMisthodosiasDto>> GetSubsetParametroiYpologismouMisthodosiasAsync(SubsetRequest subsetRequest)
    {
        // The subset request is posted as the JSON body. No success callback is given, so fetching
        // a subset shows no toast.
        var str = await httpSvc.PostJson<Subset<SymvasiParametroiYpologismouMisthodosiasDto>>(baseUrl+$"/GetFullSubset", subsetRequest, null, toasterShowError);
        return str.Model;
    }

    public async Task<SymvasiParametroiYpologismouMisthodosiasDto> GetParametroiYpologismouMisthodosiasByIdAsync(int Id)
    {
        var str = await httpSvc.GetJson<SymvasiParametroiYpologismouMisthodosiasDto>(baseUrl + $"/GetById/{Id}", null, toasterShowError);
        return str.Model;
    }

    public async Task<SymvasiParametroiYpologismouMisthodosiasDto> CreateParametroiYpologismouMisthodosiasAsync(SymvasiParametroiYpologismouMisthodosiasDto dto)
    {
        var str = await httpSvc.PostJson<SymvasiParametroiYpologismouMisthodosiasDto>(baseUrl + $"/Create",dto, OnCreateSuccess, toasterShowError);
        return str.Model;
    }

    public async Task<SymvasiParametroiYpologismouMisthodosiasDto> UpdateParametroiYpologismouMisthodosiasAsync(SymvasiParametroiYpologismouMisthodosiasDto dto)
    {
        var str = await httpSvc.PutJson<SymvasiParametroiYpologismouMisthodosiasDto>(baseUrl + $"/Update",dto, OnUpdateSuccess, toasterShowError);
        return str.Model;
    }

    public async Task<bool> DeleteParametroiYpologismouMisthodosiasAsync(int Id)
    {
        // Delete is sent as a GET request with the id in the path, and the bool comes from the
        // response model.
        var str = await httpSvc.GetJson<bool>(baseUrl + $"/Delete/{Id}", OnDeleteSuccess, toasterShowError);
        return str.Model;
    }

    #region Callback Methods

    /// <summary>
    /// Only create, update and delete pass these callbacks to httpSvc. Each one shows a Greek
    /// success message with the same title.
    /// </summary>
    private void OnCreateSuccess()
    {
        toaster.Success("Η δημιουργία ολοκληρώθηκε με επιτυχία", "Ενημέρωση", null);
    }
    private void OnUpdateSuccess()
    {
        toaster.Success("Η ενημέρωση ολοκληρώθηκε με επιτυχία", "Ενημέρωση", null);
    }
    private void OnDeleteSuccess()
    {
        toaster.Success("Η διαγραφή ολοκληρώθηκε με επιτυχία", "Ενημέρωση", null);
    }

    #endregion
}
