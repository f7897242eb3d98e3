/*
 * Client-side service that calls endpoints under "/api/Monada" for ThesiDto records through the
 * inherited httpSvc. Each method builds a URL from baseUrl and returns only the Model of the
 * result. Create, update and delete also pass a callback that shows a success toast, and every
 * call passes toasterShowError for failures.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Sotsera.Blazor.Toaster.Core.Models;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;

public class ThesiHttpService : CrudHttpService<ThesiDto, int>
{
    /// <summary>
    /// baseUrl is assigned after the base constructor runs, and every method below builds its URL
    /// from it.
    /// </summary>
    public ThesiHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider) => baseUrl = "/api/Monada";

    public async Task<ThesiDto> GetThesiByIdAsync(int thesiId)
    {
        var url   = $"{baseUrl}/GetThesiById/{thesiId}";
        var modelResult = await httpSvc.GetJson<ThesiDto>(url, onError: toasterShowError).ConfigureAwait(false);
        return modelResult.Model;
    }

    public async Task<Subset<ThesiDto>> GetSubset(SubsetRequest subsetRequest)
    {
        var url         = $"{baseUrl}/SubsetThesi";
        // The SubsetRequest travels as the POST body rather than in the query string.
        var modelResult = await httpSvc.PostJson<Subset<ThesiDto>>(url, subsetRequest, onError: toasterShowError)
                                    .ConfigureAwait(false);
        return modelResult.Model;
    }

    public async Task<ThesiDto> CreateThesi(ThesiDto dto)
    {
        var url         = $"{baseUrl}/CreateThesi";
        // toasterShowCreate is the success callback, and errors go to toasterShowError.
        var modelResult = await httpSvc.PostJson<ThesiDto>(url, dto, toasterShowCreate, onError: toasterShowError)
                                    .ConfigureAwait(false);
        return modelResult.Model;
    }

    public async Task<ThesiDto> UpdateThesi(ThesiDto dto)
    {
        var url         = $"{baseUrl}/UpdateThesi";
        // The whole dto is sent with PUT; the id is not in the URL.
        var modelResult = await httpSvc.PutJson<ThesiDto>(url, dto, toasterShowEdit, onError: toasterShowError)
                                    .ConfigureAwait(false);
        return modelResult.Model;
    }

    public async Task DeleteThesi(int thesiId)
    {
        var url = $"{baseUrl}/DeleteThesi/{thesiId}";
        // Nothing is returned to the caller, so only the toasts report the outcome.
        await httpSvc.Delete(url, toasterShowDelete, onError: toasterShowError).ConfigureAwait(false);
    }

    /// <summary>
    /// Each success toast passes Greek text with a matching title, and null as the last argument.
    /// </summary>
    private void toasterShowCreate() => toaster.Success("Η Δημιουργία της Θέσης ολοκληρώθηκε με επιτυχία", "Δημιουργία", null);

    private void toasterShowEdit() => toaster.Success("Η επεξεργασία της Θέσης ολοκληρώθηκε με επιτυχία", "Επεξεργασία", null);

    private void toasterShowDelete() => toaster.Success("Η διαγραφή της Θέσης ολοκληρώθηκε με επιτυχία", "Διαγραφή", null);
}
