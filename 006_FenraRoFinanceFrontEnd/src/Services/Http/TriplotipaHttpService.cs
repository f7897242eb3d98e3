/*
 * Client for the triplotipa endpoints. It wraps each route in a typed call through CrudHttpClient
 * and uses the inherited toaster to report some outcomes. Paging and the parameterless filter load
 * show an error toast. Cancel and create-cancelling calls show a success toast. The other calls
 * pass the client's result straight back to the caller without a toast.
 */
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using FenraRo.Finance.Core.Enums;
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.FrontEnd.Extensions;
using FenraRo.Finance.FrontEnd.ViewModels;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.Finance.FrontEnd.Services.Http;
public class TriplotipaHttpService : BaseHttpSeviceWithReports, IHttpListService<TriplotipoListDto>
{
    /// <summary>
    /// The trailing slash lets each method append its route directly; for example, GetById(42)
    /// requests "/api/triplotipa/42".
    /// </summary>
    protected override string baseUrl { get; set; } = "/api/triplotipa/";
    public TriplotipaHttpService(CrudHttpClient crudHttpClient, IToaster toaster) : base(crudHttpClient, toaster)
    {
    }

    /// <summary>
    /// nameof resolves to "PagedAndSorted", so this posts the subset request to
    /// "/api/triplotipa/PagedAndSorted". A failure shows a toast that includes the exception text,
    /// and the method returns whatever the client hands back.
    /// </summary>
    public async Task<Subset<TriplotipoListDto>> PagedAndSorted(SubsetRequest subset)
    {
        var url = baseUrl + nameof(PagedAndSorted);
        var filteredList = await _crudHttpClient.PostJson<Subset<TriplotipoListDto>>(url, subset, null, onError: (url, ex) =>
        {
            _toasterSrv.Error(exception: ex, message: "Σφάλμα στην φόρτωση των δεδομένων: " + ex);

        });
        return filteredList;
    }

    public async Task<ICollection<FilterCriteriaDto>> DynamicFilters()
    {
        var url = baseUrl + "GetDynamicFilters";
        var list = await _crudHttpClient.GetJson<ICollection<FilterCriteriaDto>>(url, onError: (url, ex) =>
        {
            _toasterSrv.Error(exception: ex, message: "Σφάλμα στην φόρτωση των φίλτρων: " + ex);
        });
        return list;
    }
    /// <summary>
    /// Same route as the parameterless overload, but sent as a POST with the preset filter names as
    /// the body. There is no onError handler here, so failures show no toast.
    /// </summary>
    public async Task<ICollection<FilterCriteriaDto>> DynamicFilters(List<string> presetFilters)
    {
        var url = baseUrl + "GetDynamicFilters";
        return await _crudHttpClient.PostJson<ICollection<FilterCriteriaDto>>(url, presetFilters);
    }
    public async Task<ICollection<string>> GetColumnOrderings()
    {
        var url = baseUrl + "GetColumnOrderings";
        return await _crudHttpClient.GetJson<ICollection<string>>(url);
    }

    public async Task<TriplotipoDto?> GetById(long id)
    {
        var url = baseUrl + id.ToString();
        return await _crudHttpClient.GetJson<TriplotipoDto>(url);
    }


    public async Task<IList<EidosParastatikouEsodonDto>> GetEidi()
    {
        var url = baseUrl + "Eidi";
        return await _crudHttpClient.GetJson<IList<EidosParastatikouEsodonDto>>(url);
    }

    public async Task<IList<SeiraTriplotipouDto>> GetSeires()
    {
        var url = baseUrl + "Seires";
        return await _crudHttpClient.GetJson<IList<SeiraTriplotipouDto>>(url);
    }

    public async Task<IList<AitiologiaTriplotipouDto>> GetAitiologies()
    {
        var url = baseUrl + "Aitiologies";
        return await _crudHttpClient.GetJson<IList<AitiologiaTriplotipouDto>>(url);
    }

    public async Task<IList<AforaTriplotipouDto>> GetAfora()
    {
        var url = baseUrl + "Afora";
        return await _crudHttpClient.GetJson<IList<AforaTriplotipouDto>>(url);
    }

    public async Task<IList<TroposPliromis>> GetTropoiPliromis()
    {
        var url = baseUrl + "TropoiPliromis";
        return await _crudHttpClient.GetJson<IList<TroposPliromis>>(url);
    }

    /// <summary>
    /// Returns a new empty list on each call, whatever the value of anyItemSelected.
    /// </summary>
    public List<MenuItem> GetLeitourgiesMenu(bool anyItemSelected)
    {
        return new List<MenuItem>();
    }
    public List<MenuItem> GetEktyposeisMenu(bool anyItemSelected)
    {
        return new List<MenuItem>();
    }

    /// <summary>
    /// Sends the cancellation as a GET to "Akirosi/{id}". The success toast comes only from the
    /// client's onSuccess callback.
    /// </summary>
    public async Task<TriplotipoDto?> Akirosi(long id)
    {
        var url = baseUrl + $"Akirosi/{id}";
        var result = await _crudHttpClient.GetJson<TriplotipoDto>(url, onSuccess: () =>
        {
            _toasterSrv.Success("Η ακύρωση ολοκληρώθηκε επιτυχώς");
        });
        return result;
    }
    /// <summary>
    /// Posts to its own route, "CreateAkirotiko/{id}", but shows the same success message as
    /// Akirosi.
    /// </summary>
    public async Task<TriplotipoDto?> CreateAkirotiko(long id)
    {
        var url = baseUrl + $"CreateAkirotiko/{id}";
        var result = await _crudHttpClient.GetJson<TriplotipoDto>(url, onSuccess: () =>
        {
            _toasterSrv.Success("Η ακύρωση ολοκληρώθηκε επιτυχώς");
        });
        return result;
    }

    /// <summary>
    /// The server's outcome comes back inside the Response wrapper, and the caller must inspect it,
    /// since no toast is shown here.
    /// </summary>
    public async Task<Response<TriplotipoDto>> SaveAsync(CreateOrUpdateTriplotipoFromUiRequest model)
    {
        var url = baseUrl + "Save";
        return await _crudHttpClient.PostJson<Response<TriplotipoDto>>(url, model);
    }

    /// <summary>
    /// Posts the id list as the body and returns the entries the server builds from those ids.
    /// </summary>
    public async Task<List<TriplotipoEggrafiDto>?> CreateTriplotipoEggrafesFromXkIds(List<long> xkIds)
    {
        var url = baseUrl + "CreateTriplotipoEggrafesFromXkIds";
        return await _crudHttpClient.PostJson<List<TriplotipoEggrafiDto>>(url, xkIds);
    }

    public async Task<IList<long>?> GetXkIdsPouVevaioneiAsync(long id)
    {
        var url = baseUrl + $"GetXkIdsPouVevaionei/{id}";
        return await _crudHttpClient.GetJson<IList<long>>(url);
    }
}
