/*
 * Caches lists of id/label pairs in local storage and asks the server for a list only when no
 * usable stored copy exists. Each public getter builds a relative API path and passes it to
 * _GetCachedData, which also uses that path as the storage key. The matching ClearCached method
 * removes the same key, so the next read goes back to the server. HTTP errors are reported through
 * the toast callback that is passed to GetJson.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using ILocalStorage = FenraRo.Blazor.NorlaVex.Services.ILocalStorage;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
public class PairsHttpService {
    protected readonly CrudHttpClient httpSvc;
    protected readonly IToaster toaster;
    protected readonly Action<string, string> toasterShowError;
    private ILocalStorage _localStorage;
    public PairsHttpService(
        CrudHttpClient http,
        ILogger<PairsHttpService> logger,
        IServiceProvider serviceProvider,
        ILocalStorage localStorage) {
        httpSvc = http;
        toaster = serviceProvider.GetRequiredService<IToaster>();
        // Fits the toaster to the (url, message) shape that GetJson expects. The url argument is
        // ignored and the title is fixed.
        toasterShowError = (url, errorMsg) => { toaster.Error(errorMsg, "Σφάλμα", null); };
        _localStorage = localStorage;
    }

    public Task<List<Pair<int, string>>?> GetEnumPairs(string enumName) {
        return _GetCachedData<List<Pair<int, string>>>($"/api/Pairs/GetEnumPairs/{enumName}");
    }

    public Task<List<Pair<string, string>>?> GetEnumPairsWithStringKey(string enumName) {
        return _GetCachedData<List<Pair<string, string>>>($"/api/Pairs/GetEnumPairsWithStringKey/{enumName}");
    }

    /// <summary>
    /// The relative url doubles as the cache key, so different arguments such as the enum name or
    /// organogramma id get separate entries.
    /// </summary>
    public async Task<T?> _GetCachedData<T>(string url) where T : class {
        T? data = default(T);
        if (_localStorage.ContainsKey(url)) {
            data = await _localStorage.GetItemAsync<T>(url, default(T));
        }

        // A missing key and a stored null both fall through to a fresh request.
        if (data != null)
            return data;

        string hrUrl = httpSvc.BaseAddress.ToString();
        hrUrl = hrUrl.Remove(hrUrl.Length - 1);
        data = (await httpSvc.GetJson<T>($"{hrUrl}{url}", null, toasterShowError)).Model;
        // Whatever the call returned is stored, overwriting any earlier entry under the same key.
        _localStorage.SetItem(url, data);
        return data;
    }

    public void _ClearCache(string url) {
        _localStorage.RemoveItem(url);
    }

    /// <summary>
    /// With no id the key ends in "/", for example "/api/Organogramma/MonadaPairs/", which matches
    /// the key used by GetMonades(null).
    /// </summary>
    public void ClearCachedMonades(int? organogrammaId = null) {
        _ClearCache($"/api/Organogramma/MonadaPairs/{organogrammaId}");
    }
    public Task<List<Pair<int, string>>?> GetMonades(int? organogrammaId) {
        return _GetCachedData<List<Pair<int, string>>>($"/api/Organogramma/MonadaPairs/{organogrammaId}");
    }
    public void ClearCachedYpagomenesMonadesErgazomenouPairs(int ergazomenosId) {
        _ClearCache($"/api/Organogramma/YpagomenesMonadesErgazomenouPairs/{ergazomenosId}");
    }
    public Task<List<Pair<int, string>>?> GetYpagomenesMonadesErgazomenouPairs(int ergazomenosId) {
        return _GetCachedData<List<Pair<int, string>>>($"/api/Organogramma/YpagomenesMonadesErgazomenouPairs/{ergazomenosId}");
    }

    public void ClearCachedChores() {
        _ClearCache("/api/Pairs/Chores");
    }
    public Task<List<Pair<int, string>>?> GetChores() {
        return _GetCachedData<List<Pair<int, string>>>($"/api/Pairs/Chores");
    }
    public void ClearCachedAutodioikiseis() {
        _ClearCache("/api/Pairs/Autodioikiseis");
    }

    public Task<List<Pair<int, string>>?> GetAutodioikiseis() {
        return _GetCachedData<List<Pair<int, string>>>($"/api/Pairs/Autodioikiseis");
    }
    public void ClearCachedTheseis() {
        _ClearCache("/api/Pairs/Theseis");
    }
    public Task<List<Pair<int, string>>?> GetTheseis() {
        return _GetCachedData<List<Pair<int, string>>>($"/api/Pairs/Theseis");
    }
    public void ClearCachedTomeis() {
        _ClearCache("/api/Pairs/Tomeis");
    }
    public Task<List<Pair<int, string>>?> GetTomeisCached() {
        return _GetCachedData<List<Pair<int, string>>>($"/api/Pairs/Tomeis");
    }
    public void ClearCachedKladoi() {
        _ClearCache("/api/Pairs/Kladoi");
    }
    public Task<List<Pair<int, string>>?> GetKladousCached() {
        return _GetCachedData<List<Pair<int, string>>>($"/api/Pairs/Kladoi");
    }
    public void ClearCachedEidikotites() {
        _ClearCache("/api/Pairs/Eidikotites");
    }

    public Task<List<Pair<int, string>>?> GetEidikotitesCached() {
        return _GetCachedData<List<Pair<int, string>>>($"/api/Pairs/Eidikotites");
    }
    /// <summary>
    /// There is no ClearCached method for this list here, but calling _ClearCache with the same
    /// path removes its entry.
    /// </summary>
    public Task<List<Pair<int, string>>?> GetEidiTaftotitas() {
        return _GetCachedData<List<Pair<int, string>>>($"/api/Pairs/EidiTaftotitas");
    }
}
