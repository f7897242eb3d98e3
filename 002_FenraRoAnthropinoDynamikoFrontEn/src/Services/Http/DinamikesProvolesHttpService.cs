/*
 * Typed client for the DinamikesProvoles API, built on CrudHttpService with an int key. The
 * constructor sets baseUrl, and each query method appends an endpoint name to it, posts the subset
 * request through httpSvc with toasterShowError, and returns only the Model of the response.
 */
using System;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using System.Dynamic;
using System.Net.Http.Json;
using FenraRo.AnthropinoDynamiko.Utilities;
using System.Collections.Generic;
using System.Threading.Tasks;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services.Http;

public class DinamikesProvolesHttpService : CrudHttpService<DinamikiProvoliDetailDto, int>
{
    public DinamikesProvolesHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        // Set here because the methods below build their routes from baseUrl.
        baseUrl = "/api/DinamikesProvoles";
    }

    public async Task<Subset<DinamikiProvoliListDto>> GetSubset(SubsetRequest subsetRequest)
    {
        string url = $"{baseUrl}/GetListSubset";
        var response = await httpSvc.PostJson<Subset<DinamikiProvoliListDto>>(url, subsetRequest, null, toasterShowError);
        return response.Model;
    }

    public async Task<Subset<DinamikiProvoliWithFitlersDto>> GetSubsetWithFitlers(SubsetRequest subsetRequest)
    {
        string url = $"{baseUrl}/GetListSubsetWithFitlers";
        var response = await httpSvc.PostJson<Subset<DinamikiProvoliWithFitlersDto>>(url, subsetRequest, null, toasterShowError);
        return response.Model;
    }

    /// <summary>
    /// Unlike the two typed subsets, rows come back as ExpandoObject paired with column info, so
    /// their fields are known only at run time.
    /// </summary>
    public async Task<SubSetWithColInfo<ExpandoObject>> GetDynamicDataSubset(DinamikiProvoliSubsetRequest subsetRequest)
    {
        string url = $"{baseUrl}/GetDynamicDataSubset";
        var response = await httpSvc.PostJson <SubSetWithColInfo<ExpandoObject>>(url, subsetRequest, null, toasterShowError);
        return response.Model;
    }

    /// <summary>
    /// The caller passes the complete url, and baseUrl is not prepended. This is the only method
    /// here that issues a GET.
    /// </summary>
    public async Task<List<Pair<int, string>>> GetDynamicFilterData(string url)
    {
        var response = await httpSvc.GetJson <List<Pair<int, string>>>(url, null, toasterShowError);
        return response.Model;
    }
}
