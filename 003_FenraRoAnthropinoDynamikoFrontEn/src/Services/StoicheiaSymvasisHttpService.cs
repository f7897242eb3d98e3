/*
 * CRUD service for StoicheiaSymvasisDto at /api/StoicheiaSymvasis. It adds a paged list query in
 * which the server applies the paging and filtering described by a SubsetRequest.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.Core.Models;
using FluentValidation;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Options;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

[Authorize]
public class StoicheiaSymvasisHttpService : CrudHttpService<StoicheiaSymvasisDto, int>
{
    public StoicheiaSymvasisHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http,
        serviceProvider)
    {
        baseUrl = "/api/StoicheiaSymvasis";
    }

    /// <summary>
    /// SubsetRequest is the DataModel type picked by the alias among the usings. It is sent as the
    /// POST body, not in the query string.
    /// </summary>
    public async Task<Subset<StoicheiaSymvasisDto>> GetListSubset(SubsetRequest subsetRequest)
    {
        var url = $"{baseUrl}/GetFullSubset";
        // There is no success callback; only errors reach the user, through toasterShowError.
        var res = await httpSvc.PostJson<Subset<StoicheiaSymvasisDto>>(url, subsetRequest, null, toasterShowError);
        return res.Model;
    }
}
