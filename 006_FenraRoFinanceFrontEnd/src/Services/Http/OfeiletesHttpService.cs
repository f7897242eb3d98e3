/*
 * Provides typed client calls for the debtor endpoints under "/api/ofeiletes/", plus the action
 * and print menus of the debtor list screen. Each call follows one pattern: it appends a route to
 * baseUrl, sends the request through the shared CrudHttpClient and returns the deserialized
 * result. If a call fails, its callback raises an error toast carrying the exception. The stats
 * calls put the debtor id in the path rather than in the body. Nothing is cached between calls, so
 * calls need no particular order.
 */
using FenraRo.Finance.Core.Abstractions.Generic;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;

namespace FenraRo.Finance.FrontEnd.Services.Http;

/// <summary>
/// The base class receives the same client and toaster, so report calls made through it share this
/// transport and error display.
/// </summary>
public class OfeiletesHttpService(CrudHttpClient crudHttpClient, IToaster toaster)
    : BaseHttpSeviceWithReports(crudHttpClient, toaster), IHttpListService<OfeilethsDto>
{
    /// <summary>
    /// Every route below is appended straight after this value, so the trailing slash must stay:
    /// "GetSubset" becomes "/api/ofeiletes/GetSubset", and id 42 in Delete becomes
    /// "/api/ofeiletes/42".
    /// </summary>
    protected override string baseUrl { get; set; } = "/api/ofeiletes/";

    /// <summary>
    /// Sends the paging and sorting request as a JSON POST body and returns one page of debtors
    /// wrapped in Subset.
    /// </summary>
    public async Task<Subset<OfeilethsDto>> PagedAndSorted(SubsetRequest subset)
    {
        var url = baseUrl + "GetSubset";
        // The lambda's url and ex come from the client; only ex is used, both as the toast's
        // exception and inside the message.
        return await crudHttpClient.PostJson<Subset<OfeilethsDto>>(url, subset, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην φόρτωση των δεδομένων: {ex}"));
    }

    /// <summary>
    /// Fetches the filter criteria the list screen can offer; the list-based overload below also
    /// ends here.
    /// </summary>
    public async Task<ICollection<FilterCriteriaDto>> DynamicFilters()
    {
        var url = baseUrl + "DynamicFilters";
        return await crudHttpClient.GetJson<ICollection<FilterCriteriaDto>>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην φόρτωση των φίλτρων: {ex}"));

    }

    /// <summary>
    /// Builds a new empty list on every call, so callers get no column orderings from the server.
    /// </summary>
    public async Task<ICollection<string>> GetColumnOrderings()
    {
        return new List<string>();
    }

    /// <summary>
    /// The id goes into the path, giving for example "/api/ofeiletes/GetOfeilethsDtoById/7" for id
    /// 7.
    /// </summary>
    public async Task<OfeilethsDto> GetByID(long id)
    {
        var url = baseUrl + "GetOfeilethsDtoById/" + id.ToString();
        return await crudHttpClient.GetJson<OfeilethsDto>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην φόρτωση των δεδομένων: {ex}"));
    }

    /// <summary>
    /// Asks the server for the next kodikos before a new debtor is created; the value comes back
    /// inside a Response wrapper.
    /// </summary>
    public async Task<Core.Abstractions.Response<string>> GetNextKodiko()
    {
        var url = baseUrl + "NextKodiko";
        return await crudHttpClient.GetJson<Core.Abstractions.Response<string>>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην φόρτωση του επόμενου κωδικού: {ex}"));
    }

    /// <summary>
    /// The nullable return type lets callers check for a missing collection before they bind it.
    /// </summary>
    public async Task<ICollection<KatigoriaOfeiletiDto>?> GetKatigories()
    {
        var url = baseUrl + "Katigories";
        return await crudHttpClient.GetJson<ICollection<KatigoriaOfeiletiDto>>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην φόρτωση των κατηγοριών του οφειλέτη: {ex}"));
    }

    public async Task<Core.Abstractions.Response<OfeilethsOptionsDto>> GetOptions()
    {
        var url = baseUrl + "Options";
        return await crudHttpClient.GetJson<Core.Abstractions.Response<OfeilethsOptionsDto>>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην φόρτωση της διαχείρησης: {ex}"));
    }

    /// <summary>
    /// Update and Create share one request type but use different verbs: PUT to UpdateOfeileths
    /// here, POST to CreateOfeileths below.
    /// </summary>
    public async Task<OfeilethsDtoResponse> Update(CreateOrUpdateOfeilethsRequest request)
    {
        var url = baseUrl + "UpdateOfeileths";
        return await crudHttpClient.PutJson<OfeilethsDtoResponse>(url, request, null, (url, ex) => toaster.Error(ex, $"Σφάλμα κατά την αποθήκευση: {ex}"));

    }

    public async Task<OfeilethsDtoResponse> Create(CreateOrUpdateOfeilethsRequest request)
    {
        var url = baseUrl + "CreateOfeileths";
        return await crudHttpClient.PostJson<OfeilethsDtoResponse>(url, request, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην δημιουργία: {ex}"));
    }

    /// <summary>
    /// Deletes by issuing DELETE on the bare resource path, with no action name between baseUrl and
    /// the id.
    /// </summary>
    public async Task<OfeilethsDtoResponse> Delete(long id)
    {
        var url = baseUrl + id.ToString();
        return await crudHttpClient.DeleteJson<OfeilethsDtoResponse>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην διαγραφή: {ex}"));
    }

    /// <summary>
    /// The ids reach the server as a single string in the POST body, so the caller decides their
    /// format.
    /// </summary>
    public async Task<OfeilethsDtoResponse> MassDelete(string ids)
    {
        var url = baseUrl + "MassDelete";
        return await crudHttpClient.PostJson<OfeilethsDtoResponse>(url, ids, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην διαγραφή: {ex}"));
    }

    /// <summary>
    /// POSTs with a null body; the server finds the debtor from the id in the path alone.
    /// </summary>
    public async Task<Core.Abstractions.Response<object>> YpologismosOnlineXreoseonAsync(long id)
    {
        var url = baseUrl + "YpologismosOnlineXreoseon/" + id.ToString();
        return await crudHttpClient.PostJson<Core.Abstractions.Response<object>>(url, null, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην υπολογισμό των online χρεώσεων: {ex}"));
    }

    /// <summary>
    /// Returns the search response type rather than OfeilethsDtoResponse, so callers read the merge
    /// result in that shape.
    /// </summary>
    public async Task<OfeilethsSearchResponse> MergeAsync(OfeilethsMergeRequest request)
    {
        var url = baseUrl + "Merge/";
        return await crudHttpClient.PostJson<OfeilethsSearchResponse>(url, request, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στη συγχώνευση των οφειλετών: {ex}"));
    }

    /// <summary>
    /// The print comes back as raw bytes inside Response; saving or showing it is left to the
    /// caller.
    /// </summary>
    public async Task<Core.Abstractions.Response<byte[]>> GetAtomikiEidopoiisiPdfAsync(AtomikiEidopoiisiPdfRequest req)
    {
        var url = baseUrl + "AtomikiEidopoiisiPdf";
        return await crudHttpClient.PostJson<Core.Abstractions.Response<byte[]>>(url, req, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην δημιουργία της εκτύπωσης: {ex}"));
    }

    /// <summary>
    /// Like YpologismosOnlineXreoseonAsync, this POSTs a null body with the id in the path, for
    /// example "/api/ofeiletes/5/…" style routing replaced here by "TrexousesXreoseisPdf/5".
    /// </summary>
    public async Task<Core.Abstractions.Response<byte[]>> GetTrexousesXreoseisPdfAsync(long id)
    {
        var url = baseUrl + "TrexousesXreoseisPdf/" + id.ToString();
        return await crudHttpClient.PostJson<Core.Abstractions.Response<byte[]>>(url, null, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην δημιουργία της εκτύπωσης: {ex}"));
    }

    #region stats

    /// <summary>
    /// Lists the aitiologies apenergopoiisis; unlike the calls after it, this route has no debtor
    /// id.
    /// </summary>
    public async Task<IList<AitiologiaApenergopoiisisDto>> GetAitiologiesApenergopoiisis()
    {
        var url = $"{baseUrl}AitiologiesApenergopoiisis";
        return await crudHttpClient.GetJson<IList<AitiologiaApenergopoiisisDto>>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην ανάκτηση των αιτιολογιών απενεργοποίησης: {ex}"));
    }
    /// <summary>
    /// The stats routes put the id right after baseUrl, so id 12 gives
    /// "/api/ofeiletes/12/stats/oikothen".
    /// </summary>
    public async Task<Core.Abstractions.ListResponse<OikothenStatsDto>> GetOikothenStats(long ofeiletisId)
    {
        var url = $"{baseUrl}{ofeiletisId}/stats/oikothen";
        return await crudHttpClient.GetJson<Core.Abstractions.ListResponse<OikothenStatsDto>>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην ανάκτηση των οίκοθεν: {ex}"));
    }
    public async Task<Core.Abstractions.ListResponse<ApodeixeisEsodonStatsDto>> GetApodeixeisEsodonStats(long ofeiletisId)
    {
        var url = $"{baseUrl}{ofeiletisId}/stats/apodeixeisEsodon";
        return await crudHttpClient.GetJson<Core.Abstractions.ListResponse<ApodeixeisEsodonStatsDto>>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην ανάκτηση των αποδείξεων είσπραξης: {ex}"));
    }
    public async Task<Core.Abstractions.ListResponse<GrammatiaOfeiletiStatsDto>> GetGrammatiaOfeiletiStats(long ofeiletisId)
    {
        var url = $"{baseUrl}{ofeiletisId}/stats/grammatia";
        return await crudHttpClient.GetJson<Core.Abstractions.ListResponse<GrammatiaOfeiletiStatsDto>>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην ανάκτηση των γραμματίων: {ex}"));
    }
    public async Task<Core.Abstractions.ListResponse<TriplotipaStatsDto>> GetTriplotipaOfeiletiStats(long ofeiletisId)
    {
        var url = $"{baseUrl}{ofeiletisId}/stats/triplotipa";
        return await crudHttpClient.GetJson<Core.Abstractions.ListResponse<TriplotipaStatsDto>>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην ανάκτηση των τριπλοτύπων: {ex}"));
    }
    public async Task<Core.Abstractions.ListResponse<ParastatikaEsodonStatsDto>> GetParastatikaEsodonOfeiletiStats(long ofeiletisId)
    {
        var url = $"{baseUrl}{ofeiletisId}/stats/parastatikaEsodon";
        return await crudHttpClient.GetJson<Core.Abstractions.ListResponse<ParastatikaEsodonStatsDto>>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην ανάκτηση των παραστατικών εσόδων: {ex}"));
    }
    public async Task<Core.Abstractions.ListResponse<OikothenDetailStatsDto>> GetOikothenDetailStats(long ofeiletisId)
    {
        var url = $"{baseUrl}{ofeiletisId}/stats/oikothenDetails";
        return await crudHttpClient.GetJson<Core.Abstractions.ListResponse<OikothenDetailStatsDto>>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην ανάκτηση των οίκοθεν : {ex}"));
    }
    public async Task<Core.Abstractions.ListResponse<XrimatikoiKatalogoiStatsDto>> GetXrimatikoiKatalalogoiStats(long ofeiletisId)
    {
        var url = $"{baseUrl}{ofeiletisId}/stats/xrimatikiKatalogoi";
        return await crudHttpClient.GetJson<Core.Abstractions.ListResponse<XrimatikoiKatalogoiStatsDto>>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην ανάκτηση των χρηματικών καταλόγων: {ex}"));
    }
    /// <summary>
    /// Adds "/egkyra" beneath the oikothenDetails route of the previous call, so the two return
    /// separate datasets.
    /// </summary>
    public async Task<Core.Abstractions.ListResponse<EgkyraOikothenDetailStatsDto>> GetEgkyraOikothenDetailStats(long ofeiletisId)
    {
        var url = $"{baseUrl}{ofeiletisId}/stats/oikothenDetails/egkyra";
        return await crudHttpClient.GetJson<Core.Abstractions.ListResponse<EgkyraOikothenDetailStatsDto>>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην ανάκτηση των αιτιολογιών απενεργοποίησης: {ex}"));
    }

    /// <summary>
    /// Follows the id-first pattern of the stats calls but sits outside "/stats".
    /// </summary>
    public async Task<Core.Abstractions.ListResponse<KinisiOfeilethDto>> GetKiniseisOfeileth(long ofeiletisId)
    {
        var url = $"{baseUrl}{ofeiletisId}/kiniseisOfeileth";
        return await crudHttpClient.GetJson<Core.Abstractions.ListResponse<KinisiOfeilethDto>>(url, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην ανάκτηση των αιτιολογιών απενεργοποίησης: {ex}"));
    }
    /// <summary>
    /// Takes an int id where the other calls take long; the request body is sent with the id placed
    /// in the path.
    /// </summary>
    public async Task<Core.Abstractions.Response<byte[]>> GetKiniseisOfeilethPdf(int id, KiniseisOfeilethPdfRequest request)
    {
        var url = $"{baseUrl}{id}/kiniseisOfeileth/pdf";
        return await crudHttpClient.PostJson<Core.Abstractions.Response<byte[]>>(url, request, null, (url, ex) => toaster.Error(ex, $"Σφάλμα στην δημιουργία της εκτύπωσης: {ex}"));
    }

    #endregion

    #region MenuItems
    /// <summary>
    /// Builds a new list on each call, so the disabled flags always match the current selection.
    /// SectionId holds the enum cast to int, so handlers compare menu clicks against those int
    /// values.
    /// </summary>
    public List<MenuItem> GetLeitourgiesMenu(bool anyItemSelected)
    {
        return new List<MenuItem>()
        {
            new MenuItem
            {
                // Delete and merge are disabled while nothing is selected; the last two entries
                // are disabled in every case.
                SectionId = (int)OfeiletesLeitourgiesMenuEnum.Diagrafi, Title = "Διαγραφή Επιλεγμένων", IsDisabled = !anyItemSelected
            },
            new MenuItem
            {
                SectionId = (int)OfeiletesLeitourgiesMenuEnum.Sinxoneusi, Title = "Συγχώνευση Επιλεγμένων", IsDisabled = !anyItemSelected                
            },
            new MenuItem
            {
                SectionId = (int)OfeiletesLeitourgiesMenuEnum.Arsi, Title = "Μαζική Άρση Επιλεγμένων", IsDisabled = true
            },
            new MenuItem
            {
                SectionId = (int)OfeiletesLeitourgiesMenuEnum.Kepyo, Title = "Κ.Ε.Π.Υ.Ο.", IsDisabled = true
            }
        };
    }
    /// <summary>
    /// Both print entries are built disabled whatever value is passed in.
    /// </summary>
    public List<MenuItem> GetEktyposeisMenu(bool anyItemSelected)
    {

        return new List<MenuItem>()
        {
           new MenuItem
           {
               // SectionId comes from the TiposEggrafou document-type enum here, not from the menu
               // enum used above.
               SectionId=(int)TiposEggrafou.Esoda_KiniseisOfeiletiByXreosi, Title="Κινήσεις επιλεγμένων", IsDisabled=true
           },
           new MenuItem
           {
               SectionId=(int)TiposEggrafou.AtokimikiEidopoiisiOfeileth, Title="Ατομική ειδοποίηση επιλεγμένων", IsDisabled=true
           }
        };
    }

    /// <summary>
    /// Delegates to the parameterless overload without forwarding presetFilters, so both overloads
    /// return the same server criteria.
    /// </summary>
    public Task<ICollection<FilterCriteriaDto>> DynamicFilters(List<string> presetFilters)
    {
        return DynamicFilters();
        
    }
    #endregion
}
