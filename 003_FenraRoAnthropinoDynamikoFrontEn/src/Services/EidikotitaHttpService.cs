/*
 * Client for /api/Eidikotita that inherits the CRUD calls and adds a lookup of the employees who
 * hold a given specialty.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class EidikotitaHttpService : CrudHttpService<EidikotitaDto, int>
{
    public EidikotitaHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        baseUrl = "/api/Eidikotita";
    }

    public async Task<List<ErgazomenosSnapshotReport>> GetErgazomenousEidikotitas(int eidikotitaId)
    {
        // The id goes in the URL path, e.g. 7 gives /api/Eidikotita/GetErgazomenousEidikotitas/7.
        var url = $"{baseUrl}/GetErgazomenousEidikotitas/{eidikotitaId}";
        // Passing null as the success callback means a successful lookup shows no toast, and only
        // errors are reported.
        var response = await httpSvc.GetJson<List<ErgazomenosSnapshotReport>>(url, null, toasterShowError);
        return response.Model;
    }
}
