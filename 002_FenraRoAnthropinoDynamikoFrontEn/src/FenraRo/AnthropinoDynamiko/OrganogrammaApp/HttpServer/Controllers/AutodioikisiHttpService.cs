/*
 * Client-side HTTP access to the Autodioikisi API that reuses the CRUD base and adds a request
 * returning a collection of AutodioikisiDto.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.Core.Models;
using System.Net.Http.Json;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.HttpServer.Controllers;

public class AutodioikisiHttpService : CrudHttpService<AutodioikisiDto, int>
{
    public AutodioikisiHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        // GetAutodioikiseis appends to this route, producing /api/Autodioikisi/Autodioikiseis.
        baseUrl = "/api/Autodioikisi";
    }
    public async Task<IEnumerable<AutodioikisiDto>> GetAutodioikiseis()
    {
        var url = $"{baseUrl}/Autodioikiseis";

        MethodResult<IEnumerable<AutodioikisiDto>> result = await httpSvc.GetJson<IEnumerable<AutodioikisiDto>>(url, null, toasterShowError);

        // Only Model is handed back; the rest of the MethodResult stays here.
        return result.Model;
    }
}
