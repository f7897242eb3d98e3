/*
 * Client-side access to the /api/Daneio endpoints, adding two per-ergazomenosID lookups to the
 * inherited CRUD service.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using System.Net.Http.Json;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
public class DaneioHttpService : CrudHttpService<DaneioDetailDto, int>
{
    public DaneioHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider)
    {
        // The two methods below build their request paths from this base.
        baseUrl = "/api/Daneio";
    }
    public async Task<List<DaneioDetailDto>> GetDaneiaErgazomenou(int ergazomenosID)
    {
        // Errors are handed to toasterShowError, and the caller receives result.Model unchanged.
        var result = await httpSvc.GetJson<List<DaneioDetailDto>>($"{baseUrl}/GetDaneiaErgazomenou/{ergazomenosID}", onError: toasterShowError);
        return result.Model;
    }
    /// <summary>
    /// Same call shape as above, but this route yields Pair&lt;int, string&gt; items instead of
    /// full DaneioDetailDto records.
    /// </summary>
    public async Task<List<Pair<int, string>>> GetDaneiaErgazomenouPairs(int ergazomenosID)
    {
        var result = await httpSvc.GetJson<List<Pair<int, string>>>($"{baseUrl}/GetDaneiaErgazomenouPairs/{ergazomenosID}", onError: toasterShowError);
        return result.Model;
    }
}
