/*
 * Wraps the oikothen endpoints under /api/oikothen/. Each call builds a URL from baseUrl plus an
 * action segment and hands it to the CrudHttpClient inherited from BaseHttpSeviceWithReports, with
 * optional success and error callbacks that raise toasts through the inherited toaster. Paging and
 * dynamic filters satisfy IHttpListService. The other calls load, save, cancel and delete a single
 * record, or fetch series, options and next sequence numbers. Apart from the injected client and
 * toaster no state is kept, so the calls need no particular order.
 */
using Blazored.LocalStorage;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Oikothen;
using FenraRo.Finance.FrontEnd.ViewModels;

namespace FenraRo.Finance.FrontEnd.Services.Http;

public class OikothenHttpService : BaseHttpSeviceWithReports, IHttpListService<OikothenDto>
{
    /// <summary>
    /// Ends in a slash, so each method appends its action directly; GetById(7) requests
    /// /api/oikothen/GetByID/7.
    /// </summary>
    protected override string baseUrl { get; set; } = "/api/oikothen/";

    public OikothenHttpService(CrudHttpClient crudHttpClient, IToaster toaster) : base(crudHttpClient, toaster)
    {
    }

    public async Task<Core.Abstractions.Subset.Subset<OikothenDto>?> PagedAndSorted(Core.Abstractions.Subset.SubsetRequest subset)
    {
        var url = $"{baseUrl}GetSubset";

        return await _crudHttpClient.PostJson<Core.Abstractions.Subset.Subset<OikothenDto>?>(url, subset,
            null,
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των δεδομένων"));
    }

    public async Task<ICollection<FilterCriteriaDto>?> DynamicFilters()
    {
        var url = $"{baseUrl}DynamicFilters";

        return await _crudHttpClient.GetJson<ICollection<FilterCriteriaDto>?>(url,
            null,
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των φίλτρων"));
    }

    /// <summary>
    /// Uses the same URL as the parameterless overload but sends a POST, with the preset filter
    /// names as the body.
    /// </summary>
    public async Task<ICollection<FilterCriteriaDto>?> DynamicFilters(List<string> presetFilters)
    {
        var url = $"{baseUrl}DynamicFilters";

        return await _crudHttpClient.PostJson<ICollection<FilterCriteriaDto>?>(url, presetFilters,
            null,
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των φίλτρων"));
    }

    /// <summary>
    /// Returns an empty list without contacting the server, so this list offers no column
    /// orderings.
    /// </summary>
    public async Task<ICollection<string>?> GetColumnOrderings()
    {
        return new List<string>();
    }

    public async Task<OikothenResponse?> GetById(long id)
    {
        var uri = $"{baseUrl}GetByID/{id}";

        return await _crudHttpClient.GetJson<OikothenResponse?>(uri, null,
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των δεδομένων"));
    }

    public async Task<SeiresOikothenListResponse?> GetSeires()
    {
        var uri = $"{baseUrl}GetSeires/";

        return await _crudHttpClient.GetJson<SeiresOikothenListResponse?>(uri, null,
           (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των δεδομένων"));
    }

    public async Task<long> GetNextAA(int seiraId)
    {
        var uri = $"{baseUrl}Seires/{seiraId}/NextAA";

        // Both callbacks are null, so this method raises no toast whether the lookup succeeds or
        // fails.
        return await _crudHttpClient.GetJson<long>(uri, null, null);
    }

    public async Task<OikothenResponse?> Save(SaveOikothenRequest req)
    {
        var url = $"{baseUrl}Save";

        // Only save, the two cancellations and delete pass a success callback, so only these calls
        // confirm completion to the user.
        return await _crudHttpClient.PostJson<OikothenResponse?>(url, req, () => _toasterSrv.Success("Η αποθήκευση ολοκληρώθηκε επιτυχώς"),
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα κατά την αποθήκευση"));
    }

    public async Task<OikothenResponse?> AkyrosiOikothen(long id)
    {
        var url = $"{baseUrl}AkyrosiOikothen";

        // The id alone is sent as the JSON body rather than as part of the path.
        return await _crudHttpClient.PostJson<OikothenResponse?>(url, id, () => _toasterSrv.Success("Η ακύρωση ολοκληρώθηκε επιτυχώς"),
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην ακύρωση"));
    }

    public async Task<OikothenResponse?> AkyrosiMeAkyrotiko(AkyrosiOikothenMeAkyrotikoRequest req)
    {
        var url = $"{baseUrl}AkyrosiMeAkyrotiko";

        return await _crudHttpClient.PostJson<OikothenResponse?>(url, req, () => _toasterSrv.Success("Η ακύρωση ολοκληρώθηκε επιτυχώς"),
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην ακύρωση"));
    }

    public async Task<FenraRo.Core.Models.Http.Response?> Diagrafi(long id)
    {
        // Delete is addressed by the bare id under the base URL; id 42 gives a DELETE to
        // /api/oikothen/42.
        var url = $"{baseUrl}{id}";

        return await _crudHttpClient.DeleteJson<FenraRo.Core.Models.Http.Response?>(url,
            () => _toasterSrv.Success("Η διαγραφή ολοκληρώθηκε επιτυχώς"),
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην διαγραφή"));
    }

    public async Task<OikothenOptionsDto?> GetOptions()
    {
        var url = $"{baseUrl}Options";

        return await _crudHttpClient.GetJson<OikothenOptionsDto?>(url, null,
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα κατά την φόρτωση των προεπιλεγμένων τιμών"));
    }

    public async Task<int> GetNextYpiresiaAA(int id)
    {
        var url = $"{baseUrl}GetNextYpiresiaAA/{id}";

        return await _crudHttpClient.GetJson<int>(url, null, null);
    }

    public async Task<int> GetNextTmimaAA(int id)
    {
        var url = $"{baseUrl}GetNextTmimaAA/{id}";

        return await _crudHttpClient.GetJson<int>(url, null, null);
    }

    public List<MenuItem> GetLeitourgiesMenu(bool anyItemSelected)
    {
        return new List<MenuItem>();
    }

    /// <summary>
    /// Ignores anyItemSelected and always returns one enabled print entry with SectionId 201.
    /// </summary>
    public List<MenuItem> GetEktyposeisMenu(bool anyItemSelected)
    {
        return new List<MenuItem>
        {
            new MenuItem{ SectionId = 201, Title = "Εκτυπώσεις", IsDisabled = false},
        };
    }

    public async Task<IEnumerable<OikothenEggrafhDto>?> CreateEggrafesFromSelectedXreoseisKatalogou(IList<Core.Abstractions.ApodeixeisEsodon.XreoseisGiaEispraxhKatalogouDto> EpilegmenesXreoseis)
    {
        string url = $"{baseUrl}CreateEggrafesFromSelectedXreoseisKatalogou";

        // The reply is read as List<OikothenEggrafhDto> and returned as IEnumerable; the empty
        // success callback means importing the charges shows no success toast.
        return await _crudHttpClient.PostJson<List<OikothenEggrafhDto>>(url, EpilegmenesXreoseis,
            ()=>{} ,
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα κατά την ειαγωγή των εγγραφών στην απόδειξη"));
    }

}
