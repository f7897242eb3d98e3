/*
 * Client-side CRUD service for AitiologiaApoxorisisDto records keyed by int, calling endpoints
 * under a fixed API route through the inherited httpSvc. GetListSubset posts a SubsetRequest to
 * get one slice of the records, GetList fetches the full list, and GetListCached keeps the first
 * full list for the lifetime of this instance.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class AitiologiaApoxorisisHttpService : CrudHttpService<AitiologiaApoxorisisDto, int>
{
    public AitiologiaApoxorisisHttpService(CrudHttpClient http,
        IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        baseUrl = "/api/AitiologiaApochorisis";
    }

    /// <inheritdoc />
    public async Task<Subset<AitiologiaApoxorisisDto>> GetListSubset(SubsetRequest subsetRequest)
    {
        var apiUrl = $"{baseUrl}/GetListSubset";

        // Errors are shown through toasterShowError, and only result.Model reaches the caller.
        var result = await httpSvc.PostJson<Subset<AitiologiaApoxorisisDto>>(apiUrl, subsetRequest, null, toasterShowError);
        return result.Model;
    }

    /// <inheritdoc />
    public async Task<List<AitiologiaApoxorisisDto>> GetList()
    {
        string url = $"{baseUrl}/GetList";
        var result = await httpSvc.GetJson<List<AitiologiaApoxorisisDto>>(url, null, toasterShowError);

        return result.Model;
    }

    private List<AitiologiaApoxorisisDto> lstAitiologiaApoxorisis;
    public async Task<List<AitiologiaApoxorisisDto>> GetListCached()
    {
        // The list is fetched once and later calls reuse it, but a null result from GetList leaves
        // the field null, so the next call fetches again.
        lstAitiologiaApoxorisis ??= await GetList();
        return lstAitiologiaApoxorisis;
    }
}
