/*
 * Calls the /api/TyposYpologismou endpoints: the constructor points the inherited CRUD base at
 * that route, and both methods post a request body as JSON to a sub-route and return the
 * response's Model.
 */
using System.Net.Http;
using System.Net.Http.Json;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.Core.Models;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

public class TyposYpologismouHttpService : CrudHttpService<TyposYpologismouDetailDto, int>
{
    public TyposYpologismouHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        // Both methods build their URLs from this value, so changing it moves every call.
        base.baseUrl = "/api/TyposYpologismou";
    }

    public async Task<Subset<TyposYpologismouListDto>> GetListSubset(SubsetRequest subsetRequest)
    {

        string url = $"{baseUrl}/GetListSubset";
        // Passes the base's toasterShowError along; callers get only the unwrapped Model.
        var result =
            await httpSvc.PostJson<Subset<TyposYpologismouListDto>>(url, subsetRequest, null, toasterShowError);

        return result.Model;
    }

    public async Task<List<TyposYpologismouAnalysiDto>> GetPerigrafesParametronTypouYpogismou(PerigrafesParametronRequestDto requestDto)
    {
        // Unlike GetListSubset's URL, this one ends with a slash.
        var url = $"{baseUrl}/GetPerigrafesParametronTypouYpogismou/";

        var result =
            await httpSvc.PostJson<List<TyposYpologismouAnalysiDto>>(url, requestDto, null, toasterShowError);
        return result.Model;
    }

}
