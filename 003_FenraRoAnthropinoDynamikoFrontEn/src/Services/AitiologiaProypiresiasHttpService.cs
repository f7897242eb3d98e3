/*
 * Client-side HTTP access to the AitiologiaProypiresias endpoints, built on CrudHttpService with
 * the base URL set in the constructor. It adds a paged subset fetch by POST, a full-list fetch by
 * GET, and a per-instance cached copy of that full list.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class AitiologiaProypiresiasHttpService : CrudHttpService<AitiologiaProypiresiasDto, int>
{
    private List<AitiologiaProypiresiasDto>? lstAitiologiaProypiresias;

    public AitiologiaProypiresiasHttpService(CrudHttpClient http, IServiceProvider serviceProvider)
        : base(http, serviceProvider)
    {
        this.baseUrl = "/api/Proipiresia/AitiologiaProypiresias";
    }

    public async Task<Subset<AitiologiaProypiresiasDto>?> GetListSubset(SubsetRequest subsetRequest)
    {
        var url = $"{this.baseUrl}/GetListSubset";
        // The subset request is sent as the JSON POST body, and the reply's Model is returned,
        // which callers must be ready to find null.
        var subset = await this.httpSvc.PostJson<Subset<AitiologiaProypiresiasDto>>(url, subsetRequest, null, this.toasterShowError);
        return subset.Model;
    }

    public async Task<List<AitiologiaProypiresiasDto>?> GetList()
    {
        var url = $"{this.baseUrl}/GetList";
        var lstRet = await this.httpSvc.GetJson<List<AitiologiaProypiresiasDto>>(url, null, this.toasterShowError);
        return lstRet.Model;
    }

    public async Task<List<AitiologiaProypiresiasDto>?> GetListCached()
    {
        // A null result from GetList is stored as null, so the next call tries the request again;
        // once a list is held, later calls return that same instance without a request.
        if(this.lstAitiologiaProypiresias == null)
        {
            this.lstAitiologiaProypiresias = await this.GetList();
        }

        return this.lstAitiologiaProypiresias;
    }
}
