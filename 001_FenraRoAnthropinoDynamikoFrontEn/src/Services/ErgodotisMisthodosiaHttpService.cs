/*
 * Read-only client for /api/ErgodotisMisthodosia, with one call that fetches the employer's bank
 * accounts as a list of ErgodotisLogariasmosDto.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

public class ErgodotisMisthodosiaHttpService : BaseHttpService
{
    public ErgodotisMisthodosiaHttpService(
        CrudHttpClient http,
        IServiceProvider serviceProvider
        ) : base(http, serviceProvider)
    {
        baseUrl = "/api/ErgodotisMisthodosia";
    }

    public async Task<List<ErgodotisLogariasmosDto>> GetErgodotisTrapezikoiLogariasmoi()
    {
        var url = $"{baseUrl}/GetErgodotisTrapezikoiLogariasmoi";
        // GET with no extra options; only the response's Model is returned and the wrapper itself
        // is dropped.
        var response = await httpSvc.GetJson<List<ErgodotisLogariasmosDto>>(url, null, toasterShowError);
        return response.Model;
    }
}
