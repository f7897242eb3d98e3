/*
 * Client-side wrapper for the server's /api/Anadromika endpoints, built on the generic
 * CrudHttpService for AnadromikoDetailDto records keyed by int. The constructor sets baseUrl, and
 * every method appends an action name, and sometimes an id path segment, to it. Each method then
 * awaits one GetJson, PostJson or PutJson call on the inherited httpSvc and hands back the
 * MethodResult's Model. Some calls pass a callback that raises a success toast; all pass the
 * inherited toasterShowError, so failures are reported to the user here rather than thrown to the
 * caller. Apart from baseUrl and the inherited members, the methods share no state and need no
 * particular call order.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.Core.Models;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;
namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

/// <summary>
/// Adds the Anadromika-specific actions on top of the inherited CRUD calls, reusing the base
/// class's httpSvc, toaster and toasterShowError members.
/// </summary>
public class AnadromikaHttpService : CrudHttpService<AnadromikoDetailDto, int>
{
    /// <summary>
    /// baseUrl is assigned once here, and every URL in the class is built from it, so changing the
    /// route prefix only needs this line.
    /// </summary>
    public AnadromikaHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider) =>
        baseUrl = $"/api/Anadromika";

    /// <summary>
    /// Posts the creation request and returns the created detail record from the response; a
    /// success toast is shown only through the callback.
    /// </summary>
    public async Task<AnadromikoDetailDto> CreateAnadromikoMeParousiologia(CreateAnadromikoMeParousiologiaRequestDto dto)
    {
        var url = $"{baseUrl}/CreateAnadromikoMeParousiologia";

        // The lambda is the success callback, and toasterShowError is the error handler; the same
        // pair of arguments appears throughout the class.
        MethodResult<AnadromikoDetailDto> result = await httpSvc.PostJson<AnadromikoDetailDto>(url, dto, () =>
        {
            toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Δημιουργία");
        }, toasterShowError);

        return result.Model;
    }
    /// <summary>
    /// Returns the int carried in the response model; no success toast is shown for this call.
    /// </summary>
    public async Task<int> CreateAmesiPliromiAnadromikou(AnadromikoDetailDto dto)
    {
        var url = $"{baseUrl}/CreateAmesiPliromiAnadromikou";

        MethodResult<int> result = await httpSvc.PostJson<int>(url, dto, null, toasterShowError);

        return result.Model;
    }

    /// <summary>
    /// Awaits the non-generic PostJson overload, so no response model is read and the method
    /// returns nothing.
    /// </summary>
    public async Task SaveParousiologiaProsXrisiSeAnadromikaAsync(ParousiologiaProsXrisiRequestDto dto)
    {
        var url = $"{baseUrl}/SaveParousiologiaProsXrisiSeAnadromika";

        await httpSvc.PostJson(url, dto, () =>
        {
            toaster.Success("Η αποθήκευση ολοκληρώθηκε με επιτυχία", "Δημιουργία");
        }, toasterShowError);
    }

    /// <summary>
    /// Paging and filtering travel in the SubsetRequest body, which is why this query is a POST
    /// rather than a GET with an id in the path.
    /// </summary>
    public async Task<Subset<SyndesiParousiologiouDto>> GetSubsetAnadromikaParousiologiaProsXrisi(SubsetRequest subsetRequest)
    {
        var url = $"{baseUrl}/GetSubsetAnadromikaParousiologiaProsXrisi";

        MethodResult<Subset<SyndesiParousiologiouDto>> result = await httpSvc.PostJson<Subset<SyndesiParousiologiouDto>>(url, subsetRequest, null, toasterShowError);

        return result.Model;
    }

    /// <summary>
    /// Like the save above, this returns no data, and the caller learns of success only through the
    /// toast.
    /// </summary>
    public async Task UpdateAnadromikoParousiologioAsync(AnadromikoParousiologioDto dto)
    {
        var url = $"{baseUrl}/UpdateAnadromikoParousiologio";

        await httpSvc.PostJson(url, dto, () =>
        {
            toaster.Success("Η αποθήκευση ολοκληρώθηκε με επιτυχία", "Δημιουργία");
        }, toasterShowError);
    }

    /// <summary>
    /// The id is placed in the URL path rather than the body, and the call is a GET with no success
    /// toast.
    /// </summary>
    public async Task<AnadromikoDetailDto> GetByAnadromikoErgazomenosId(int anadromikoErgazomenosId)
    {
        var url = $"{baseUrl}/GetByAnadromikoErgazomenosId/{anadromikoErgazomenosId}";

        MethodResult<AnadromikoDetailDto> result = await httpSvc.GetJson<AnadromikoDetailDto>(url, null, toasterShowError);

        return result.Model;
    }
    /// <summary>
    /// Deletion is requested with GET and the id in the path. The method awaits the call and gives
    /// its caller no result.
    /// </summary>
    public async Task DeleteAnadromikaErgazomenosById(int anadromikoErgazomenosId)
    {
        var url = $"{baseUrl}/DeleteAnadromikaErgazomenosById/{anadromikoErgazomenosId}";

        await httpSvc.GetJson<bool>(url, null, toasterShowError);
    }
    /// <summary>
    /// Returns the lists DTO for a whole record, keyed by the record id rather than by an
    /// employee-level id.
    /// </summary>
    public async Task<AnadromikaStoicheiaListsDto> GetStoicheiaAnadromikonByAnadromikoId(int anadromikoId)
    {
        var url = $"{baseUrl}/GetStoicheiaAnadromikonByAnadromikoId/{anadromikoId}";

        MethodResult<AnadromikaStoicheiaListsDto> result = await httpSvc.GetJson<AnadromikaStoicheiaListsDto>(url, null, toasterShowError);

        return result.Model;
    }
    /// <summary>
    /// Sends the record id in the path and returns nothing to the caller; any failure is reported
    /// only through toasterShowError.
    /// </summary>
    public async Task DeleteAnadromikaErgazomenoiMeMidenikaPosa(int anadromikoId)
    {
        var url = $"{baseUrl}/DeleteAnadromikaErgazomenoiMeMidenikaPosa/{anadromikoId}";

        await httpSvc.GetJson<AnadromikaStoicheiaListsDto>(url, null, toasterShowError);
    }

    /// <summary>
    /// Returns the list-shaped DTO for one employee entry, fetched by its id in the path.
    /// </summary>
    public async Task<AnadromikoErgazomenosListDto> GetAnadromikoErgazomenosById(int anadromikoErgazomenosId)
    {
        var url = $"{baseUrl}/GetAnadromikoErgazomenosById/{anadromikoErgazomenosId}";

        MethodResult<AnadromikoErgazomenosListDto> result = await httpSvc.GetJson<AnadromikoErgazomenosListDto>(url, null, toasterShowError);

        return result.Model;
    }

    /// <summary>
    /// Unlike the other id-based calls, the id is not in the URL but serialized as the JSON body of
    /// the POST.
    /// </summary>
    public async Task<bool> UnlockAnadromiko(int anadromikoId)
    {
        var url = $"{baseUrl}/UnlockAnadromiko";

        MethodResult<bool> result = await httpSvc.PostJson<bool>(url, anadromikoId, null, toasterShowError);

        return result.Model;
    }

    /// <summary>
    /// The next three methods share one pattern: they post a SubsetRequest to a different action
    /// and return a Subset of the matching row type.
    /// </summary>
    public async Task<Subset<AnadromikoErgazomenosListDto>> GetAnadromikaErgazomenoiSubset(SubsetRequest subsetRequest)
    {
        var url = $"{baseUrl}/GetAnadromikaErgazomenoiSubset";

        MethodResult<Subset<AnadromikoErgazomenosListDto>> result = await httpSvc.PostJson<Subset<AnadromikoErgazomenosListDto>>(url, subsetRequest, null, toasterShowError);

        return result.Model;
    }

    public async Task<Subset<AnadromikoErgazomenosGroupedSynolaListDto>> GetAnadromikaErgazomenoiGroupedSynolaSubset(SubsetRequest subsetRequest)
    {
        var url = $"{baseUrl}/GetAnadromikaErgazomenoiGroupedSynolaSubset";

        MethodResult<Subset<AnadromikoErgazomenosGroupedSynolaListDto>> result = await httpSvc.PostJson<Subset<AnadromikoErgazomenosGroupedSynolaListDto>>(url, subsetRequest, null, toasterShowError);

        return result.Model;
    }
    public async Task<Subset<AnadromikoErgazomenosYpologismosListDto>> GetAnadromikoErgazomenosYpologismosDetailSubset(SubsetRequest subsetRequest)
    {
        var url = $"{baseUrl}/GetAnadromikoErgazomenosYpologismosDetailSubset";

        MethodResult<Subset<AnadromikoErgazomenosYpologismosListDto>> result = await httpSvc.PostJson<Subset<AnadromikoErgazomenosYpologismosListDto>>(url, subsetRequest, null, toasterShowError);

        return result.Model;
    }

    /// <summary>
    /// Fetches the totals for a record by its id in the path, with no success toast.
    /// </summary>
    public async Task<SynolaAnadromikou> GetSynolaAnadromikou(int anadromikoId)
    {
        var url = $"{baseUrl}/GetSynolaAnadromikou/{anadromikoId}";

        MethodResult<SynolaAnadromikou> result = await httpSvc.GetJson<SynolaAnadromikou>(url, null, toasterShowError);

        return result.Model;
    }
    /// <summary>
    /// Posts the request DTO and returns the server's list of totals detail rows.
    /// </summary>
    public async Task<List<AnadromikoErgazomenosStoicheioSynoloDetailDto>> GetSynola(AnadromikaRequestDto anadromikaRequest)
    {
        var url = $"{baseUrl}/GetSynola";

        MethodResult<List<AnadromikoErgazomenosStoicheioSynoloDetailDto>> result = await httpSvc.PostJson<List<AnadromikoErgazomenosStoicheioSynoloDetailDto>>(url, anadromikaRequest, null, toasterShowError);

        return result.Model;
    }
    /// <summary>
    /// Posts the whole list in one request and returns the detail rows the server sends back.
    /// </summary>
    public async Task<List<AnadromikoErgazomenosStoicheioSynoloDetailDto>> CreateSynola(List<AnadromikoErgazomenosStoicheioSynoloDto> lstDto)
    {
        var url = $"{baseUrl}/CreateSynola";

        MethodResult<List<AnadromikoErgazomenosStoicheioSynoloDetailDto>> result = await httpSvc.PostJson<List<AnadromikoErgazomenosStoicheioSynoloDetailDto>>(url, lstDto, null, toasterShowError);

        return result.Model;
    }
    /// <summary>
    /// Posts one totals row and returns the decimal amount from the response.
    /// </summary>
    public async Task<decimal> UpdatePosaToSynolo(AnadromikoErgazomenosStoicheioSynoloDetailDto dto)
    {
        // succ is captured by the success callback and read after the await, so it records whether
        // that callback ran during the call.
        var succ = false;
        var url = $"{baseUrl}/UpdatePosaToSynolo";

        MethodResult<decimal> result = await httpSvc.PostJson<decimal>(url, dto, () =>
        {
            toaster.Success("Η ενημέρωση του ποσού ολοκληρώθηκε με επιτυχία", "Ενημέρωση");
            succ = true;
        }, toasterShowError);

        // The server's amount is returned only when the success callback set succ; otherwise the
        // method yields default(decimal), which is 0. A 0 result can therefore mean either a zero
        // amount or an update that did not succeed.
        if (succ)
            return result.Model;
        else
            return default;
    }
    /// <summary>
    /// Same flow as UpdatePosaToSynolo, against a different action: it returns the response decimal
    /// after a success callback, and 0 when none ran.
    /// </summary>
    public async Task<decimal> UpdatePosaYpologismouToSynolo(AnadromikoErgazomenosStoicheioSynoloDetailDto dto)
    {
        var succ = false;
        var url = $"{baseUrl}/UpdatePosaYpologismouToSynolo";

        MethodResult<decimal> result = await httpSvc.PostJson<decimal>(url, dto, () =>
        {
            toaster.Success("Η ενημέρωση του ποσού ολοκληρώθηκε με επιτυχία", "Ενημέρωση");
            succ = true;
        }, toasterShowError);

        if (succ)
            return result.Model;
        else
            return default;
    }

    /// <summary>
    /// Posts the request and returns the refreshed lists DTO from the response, with a success
    /// toast.
    /// </summary>
    public async Task<AnadromikaStoicheiaListsDto> UpdateAnadromikaStoicheiaSynola(AnadromikaStoicheiaRequestDto requestDto)
    {
        var url = $"{baseUrl}/UpdateAnadromikaStoicheiaSynola";

        MethodResult<AnadromikaStoicheiaListsDto> result = await httpSvc.PostJson<AnadromikaStoicheiaListsDto>(url, requestDto, () =>
        {
            toaster.Success("Η ενημέρωση των στοιχείων ολοκληρώθηκε με επιτυχία", "Ενημέρωση");
        }, toasterShowError);

        return result.Model;
    }

    /// <summary>
    /// Deletes one totals row by id through GET and returns the list of totals rows sent back in
    /// the response.
    /// </summary>
    public async Task<List<AnadromikoErgazomenosStoicheioSynoloDetailDto>> DeleteAnadromikoErgazomenosSynoloById(int anadromikoErgazomenosSynoloId)
    {
        var url = $"{baseUrl}/DeleteAnadromikoErgazomenosSynoloById/{anadromikoErgazomenosSynoloId}";

        // Unlike the other GET deletes, this one passes a success callback, so the user sees a
        // confirmation toast.
        MethodResult<List<AnadromikoErgazomenosStoicheioSynoloDetailDto>> result = await httpSvc.GetJson<List<AnadromikoErgazomenosStoicheioSynoloDetailDto>>(url, () =>
        {
            toaster.Success("Η διαγραφή του στοιχείου ολοκληρώθηκε με επιτυχία", "Διαγραφή");
        }, toasterShowError);

        return result.Model;
    }

    /// <summary>
    /// Posts the request DTO and returns the breakdown DTO from the response.
    /// </summary>
    public async Task<AnadromikoAnalysiDto> GetAnadromikaAnalysi(AnadromikaRequestDto anadromikaRequest)
    {
        var url = $"{baseUrl}/GetAnadromikaAnalysi";

        MethodResult<AnadromikoAnalysiDto> result = await httpSvc.PostJson<AnadromikoAnalysiDto>(url, anadromikaRequest, null, toasterShowError);

        return result.Model;
    }

    /// <summary>
    /// Returns the bool carried in the response for the record id in the path.
    /// </summary>
    public async Task<bool> GetAnadromikoPlirwmes(int anadromikoId)
    {
        var url = $"{baseUrl}/GetAnadromikoPlirwmes/{anadromikoId}";

        MethodResult<bool> result = await httpSvc.GetJson<bool>(url, null, toasterShowError);

        return result.Model;
    }

    /// <summary>
    /// The three Undo methods share one shape: a GET with the record id in the path, a success
    /// toast, and the updated detail record returned. Only the action name differs.
    /// </summary>
    public async Task<AnadromikoDetailDto> UndoEpilogiErgazomenon(int anadromikoId)
    {
        var url = $"{baseUrl}/UndoEpilogiErgazomenon/{anadromikoId}";

        MethodResult<AnadromikoDetailDto> result = await httpSvc.GetJson<AnadromikoDetailDto>(url, () =>
        {
            toaster.Success("Η αναίρεση ολοκληρώθηκε με επιτυχία", "Αναίρεση");
        }, toasterShowError);

        return result.Model;
    }
    public async Task<AnadromikoDetailDto> UndoEpilogiStoicheion(int anadromikoId)
    {
        var url = $"{baseUrl}/UndoEpilogiStoicheion/{anadromikoId}";

        MethodResult<AnadromikoDetailDto> result = await httpSvc.GetJson<AnadromikoDetailDto>(url, () =>
        {
            toaster.Success("Η αναίρεση ολοκληρώθηκε με επιτυχία", "Αναίρεση");
        }, toasterShowError);

        return result.Model;
    }
    public async Task<AnadromikoDetailDto> UndoYpologismos(int anadromikoId)
    {
        var url = $"{baseUrl}/UndoYpologismos/{anadromikoId}";

        MethodResult<AnadromikoDetailDto> result = await httpSvc.GetJson<AnadromikoDetailDto>(url, () =>
        {
            toaster.Success("Η αναίρεση ολοκληρώθηκε με επιτυχία", "Αναίρεση");
        }, toasterShowError);

        return result.Model;
    }

    /// <summary>
    /// Triggers the server action for one employee entry by GET and returns the bool from the
    /// response, with no success toast.
    /// </summary>
    public async Task<bool> YpologismosKratiseonChirokinitouAnadromikou(int anadromikoErgazomenosId)
    {
        var url = $"{baseUrl}/YpologismosKratiseonChirokinitouAnadromikou/{anadromikoErgazomenosId}";

        MethodResult<bool> result = await httpSvc.GetJson<bool>(url, null, toasterShowError);

        return result.Model;
    }

    /// <summary>
    /// Posts the installment update and returns the employee entry's list DTO from the response.
    /// </summary>
    public async Task<AnadromikoErgazomenosListDto> UpdateAnadromikoErgazomenosDoseis(DoseisAnadromikouUpdateRequest dto)
    {
        var url = $"{baseUrl}/UpdateAnadromikoErgazomenosDoseis";

        MethodResult<AnadromikoErgazomenosListDto> result = await httpSvc.PostJson<AnadromikoErgazomenosListDto>(url, dto, () =>
        {
            toaster.Success("Η ενημέρωση των δόσεων ολοκληρώθηκε με επιτυχία", "Ενημέρωση");
        }, toasterShowError);

        return result.Model;
    }

    /// <summary>
    /// Fetches one calculation row by its id in the path, with no success toast.
    /// </summary>
    public async Task<AnadromikoErgazomenosYpologismosDto> GetAnadromikoErgazomenosYpologismosById(int anadromikoErgazomenosYpologismosId)
    {
        var url = $"{baseUrl}/GetAnadromikoErgazomenosYpologismosById/{anadromikoErgazomenosYpologismosId}";

        MethodResult<AnadromikoErgazomenosYpologismosDto> result = await httpSvc.GetJson<AnadromikoErgazomenosYpologismosDto>(url, null, toasterShowError);

        return result.Model;
    }

    /// <summary>
    /// This is the only method in the class that uses PutJson; it returns the calculation row from
    /// the response.
    /// </summary>
    public async Task<AnadromikoErgazomenosYpologismosDto> UpdateAnadromikoErgazomenosYpologismos(AnadromikoErgazomenosYpologismosDto dto)
    {
        var url = $"{baseUrl}/UpdateAnadromikoErgazomenosYpologismos";

        MethodResult<AnadromikoErgazomenosYpologismosDto> result = await httpSvc.PutJson<AnadromikoErgazomenosYpologismosDto>(url, dto, () =>
        {
            toaster.Success("Η ενημέρωση των στοιχείων ολοκληρώθηκε με επιτυχία", "Ενημέρωση");
        }, toasterShowError);

        return result.Model;
    }

    /// <summary>
    /// Posts a SubsetRequest and returns a page of full calculation DTOs rather than the list-row
    /// type used by GetAnadromikoErgazomenosYpologismosDetailSubset.
    /// </summary>
    public async Task<Subset<AnadromikoErgazomenosYpologismosDto>> GetAnadromikaErgazomenosYpologismoiSubset(SubsetRequest subsetRequest)
    {
        var url = $"{baseUrl}/GetAnadromikaErgazomenosYpologismoiSubset";

        MethodResult<Subset<AnadromikoErgazomenosYpologismosDto>> result = await httpSvc.PostJson<Subset<AnadromikoErgazomenosYpologismosDto>>(url, subsetRequest, null, toasterShowError);

        return result.Model;
    }
}
