/*
 * Fetches per-module settings DTOs from /api/Options for income documents, grammatia, triplotipa,
 * cash closing and myDATA, with one GET per module. Each request goes through CrudHttpClient with
 * a no-op success callback and an error callback that shows the same toast. The service keeps no
 * state, so nothing is cached and every call goes to the server.
 */
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Grammatia;
using FenraRo.Finance.Core.Abstractions.KleisimoTameiou;
using FenraRo.Finance.Core.Abstractions.myDATA;
using FenraRo.Finance.Core.Abstractions.ParastatikaEsodon;
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using Sotsera.Blazor.Toaster;
using System.Net.Http.Json;

namespace FenraRo.Finance.FrontEnd.Services.Http;

public class OptionsHttpService
{
    protected readonly CrudHttpClient _crudHttpClient;
    protected readonly IToaster _toasterSrv;
    /// <summary>
    /// Has no trailing slash, so every method begins its action with one, as in
    /// /api/Options/GetGrammatiaOptions.
    /// </summary>
    private const string baseUrl = "/api/Options";

    public OptionsHttpService(CrudHttpClient crudHttpClient, IToaster toaster)
    {
        _toasterSrv = toaster;
        _crudHttpClient = crudHttpClient;
    }

    public async Task<ParastatikoEsodonOptionsDto?> GetParastatikaEsodonOptions()
    {
        var url = $"{baseUrl}/GetParastatikaEsodouOptions";

        // The success callback is an empty lambda, so a successful load raises no toast.
        return await _crudHttpClient.GetJson<ParastatikoEsodonOptionsDto?>(url,
            () => { },
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην άντηληση των ρυθμίσεων"));
    }

    public async Task<GrammatioOptionsDto?> GetGrammatiaOptions()
    {
        var url = $"{baseUrl}/GetGrammatiaOptions";

        return await _crudHttpClient.GetJson<GrammatioOptionsDto?>(url,
            () => { },
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην άντηληση των ρυθμίσεων"));
    }

    public async Task<TriplotipoOptionsDto?> GetTriplotipaOptions()
    {
        var url = $"{baseUrl}/GetTriplotipaOptions";

        return await _crudHttpClient.GetJson<TriplotipoOptionsDto?>(url,
            () => { },
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην άντηληση των ρυθμίσεων"));
    }

    public async Task<KleisimoTameiouOptionsDto?> GetKleisimoTameiouOptions()
    {
        var url = $"{baseUrl}/GetKleisimoTameiouOptions";

        return await _crudHttpClient.GetJson<KleisimoTameiouOptionsDto?>(url,
            () => { },
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην άντηληση των ρυθμίσεων"));
    }

    /// <summary>
    /// Internal, unlike the other getters, so it can be called only from within this assembly.
    /// </summary>
    internal async Task<MydataOptionsDto?> GetMyDataOptions()
    {
        var url = $"{baseUrl}/GetMydataOptions";

        return await _crudHttpClient.GetJson<MydataOptionsDto?>(url,
            () => { },
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην άντηληση των ρυθμίσεων"));
    }
}
