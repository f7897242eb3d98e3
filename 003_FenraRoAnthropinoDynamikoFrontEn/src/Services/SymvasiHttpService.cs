/*
 * CRUD service for SymvasiDto at /api/Symvasi. Its two extra reads return SymvasiMeStoicheiaDto,
 * not SymvasiDto: one pages through them with a SubsetRequest and one fetches a single record for
 * an ergazomenosId.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.Core.Models;
using FluentValidation;
using Microsoft.Extensions.Options;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class SymvasiHttpService : CrudHttpService<SymvasiDto, int>
{
    public SymvasiHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        baseUrl = "/api/Symvasi";
    }

    /// <summary>
    /// The paged result holds SymvasiMeStoicheiaDto rather than the SymvasiDto used by the
    /// inherited CRUD calls, so callers of the two must not mix the types.
    /// </summary>
    public async Task<Subset<SymvasiMeStoicheiaDto>> GetListSubset(SubsetRequest subsetRequest)
    {
        var url = $"{baseUrl}/GetFullSubset";
        var res = await httpSvc.PostJson<Subset<SymvasiMeStoicheiaDto>>(url, subsetRequest, null, toasterShowError);
        return res.Model;
    }

    /// <summary>
    /// The return is nullable, so callers must handle no record. With ergazomenosId 7 the GET goes
    /// to "/api/Symvasi/GetEnergiSymvasiOrLatest/7".
    /// </summary>
    public async Task<SymvasiMeStoicheiaDto?> GetEnergiSymvasiOrLatest(int ergazomenosId)
    {
        var url = $"{baseUrl}/GetEnergiSymvasiOrLatest/{ergazomenosId}";
        var res = await httpSvc.GetJson<SymvasiMeStoicheiaDto>(url, null, toasterShowError);
        return res.Model;
    }
}
