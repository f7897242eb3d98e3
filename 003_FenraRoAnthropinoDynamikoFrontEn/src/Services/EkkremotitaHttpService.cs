/*
 * Typed client for the Ekkremotita API, built directly on CrudHttpClient rather than on
 * CrudHttpService. Each call posts a request object as JSON to a fixed action under baseUrl and
 * returns only the Model of the wrapped response. The two execution methods hit the same action
 * and differ only in the type they deserialize the reply into, and both write the whole wrapper to
 * the console.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.Core.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class EkkremotitaHttpService
{
    /// <summary>
    /// Route prefix joined with the action name in each method; the shown code sets it only here.
    /// </summary>
    private string baseUrl = "/api/Ekkremotita";

    private readonly CrudHttpClient _httpClient;
    private readonly IServiceProvider _serviceProvider;

    public EkkremotitaHttpService(CrudHttpClient http, IServiceProvider serviceProvider)
    {
        _httpClient = http;
        _serviceProvider = serviceProvider;
    }


    public async Task<List<EkkremotitaListDto>> GetAll(GetEkkremotitesRequest request)
    {
        string url = baseUrl + $"/GetAll";
        // Listing uses POST, so the filter in the request travels in the body rather than the
        // query string.
        var result = await _httpClient.PostJson<List<EkkremotitaListDto>>(url, request);
        return result.Model;
    }
    public async Task<EkkremotitaDetailDto> GetDetail(EkkremotitaActionRequest req)
    {
        string url = baseUrl + $"/GetDetail";
        var result = await _httpClient.PostJson<EkkremotitaDetailDto>(url, req);
        return result.Model;
    }
    public async Task<EkkremotitaDetailDto<ErgazomenosSnapshotDto>> GetDetailMeErgazomenous(EkkremotitaActionRequest req)
    {
        string url = baseUrl + $"/GetDetailMeErgazomenous";
        var result = await _httpClient.PostJson<EkkremotitaDetailDto<ErgazomenosSnapshotDto>>(url, req);
        return result.Model;
    }
    public async Task<EkkremotitaActionResponse> EktelesiEkkremotitas(EkkremotitaActionRequest req)
    {
        string url = baseUrl + $"/EktelesiEkkremotitas";
        var result = await _httpClient.PostJson<EkkremotitaActionResponse>(url, req);
        Console.WriteLine("EkkremotitaActionResponse!!");
        Console.WriteLine(JsonConvert.SerializeObject(result) ?? "");
        return result.Model;
    }
    /// <summary>
    /// Posts to the same EktelesiEkkremotitas action as the method above but reads the reply as
    /// EkkremotitaActionResponseMeErgazomenous, so the server's JSON must fit that shape.
    /// </summary>
    public async Task<EkkremotitaActionResponseMeErgazomenous> EktelesiEkkremotitasMeErgazomenousResponse(EkkremotitaActionRequest req)
    {
        string url = baseUrl + $"/EktelesiEkkremotitas";
        var result = await _httpClient.PostJson<EkkremotitaActionResponseMeErgazomenous>(url, req);
        Console.WriteLine("EkkremotitaActionResponse!!");
        Console.WriteLine(JsonConvert.SerializeObject(result) ?? "");
        return result.Model;
    }

}
