/*
 * Client-side service for two server endpoint groups: an employee's replacements under the
 * inherited CRUD base URL, and replacement series under a second URL, covering subset queries,
 * create, update, delete and reordering. Every call goes through the inherited httpSvc with
 * toasterShowError as its error handler. Each call that changes data also shows a Greek success
 * toast. Methods that return data hand back the response's Model.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using System.Net.Http.Json;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;

public class AnaplirosiHttpService : CrudHttpService<AnaplirosiDto, int>
{
    /// <summary>
    /// Route root for the series endpoints, kept beside the inherited baseUrl so one service can
    /// serve both endpoint groups.
    /// </summary>
    private string seiresAnaplirosisUrl;

    public AnaplirosiHttpService(
        CrudHttpClient http,
        IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        // Sets the inherited baseUrl here so it is in place before any method builds a URL from
        // it.
        baseUrl = "/api/Ergazomenos/AnapliroseisErgazomenou";
        seiresAnaplirosisUrl = "/api/Ergazomenos/SeiresAnaplirosis";
    }

    /// <summary>
    /// Sends the paging and filter request as the JSON body of a POST to GetSubset.
    /// </summary>
    public async Task<Subset<SeiraAnaplirosisDto>> GetSeiresAnaplirosisSubset(SubsetRequest subsetRequest)
    {
        var url = $"{seiresAnaplirosisUrl}/GetSubset";
        return (await httpSvc.PostJson<Subset<SeiraAnaplirosisDto>>(url, subsetRequest,
            onError: toasterShowError)).Model;
    }

    /// <summary>
    /// Returns ThesiErgazomenouDto items rather than the service's AnaplirosiDto type; for example,
    /// id 7 gives /api/Ergazomenos/AnapliroseisErgazomenou/7.
    /// </summary>
    public async Task<IEnumerable<ThesiErgazomenouDto>> GetAnapliroseisErgazomenou(int ergazomenosId)
    {
        var url = $"{baseUrl}/{ergazomenosId}";
        return (await httpSvc.GetJson<IEnumerable<ThesiErgazomenouDto>>(url, onError: toasterShowError)).Model;
    }

    /// <summary>
    /// The result is whatever Model the server sends back, so the return type is nullable.
    /// </summary>
    public async Task<SeiraAnaplirosisDto?> CreateSeiraAnaplirosis(SeiraAnaplirosisDto seiraAnaplirosisDto)
    {
        string url = $"{seiresAnaplirosisUrl}/Create";
        var res = await httpSvc.PostJson<SeiraAnaplirosisDto>(url, seiraAnaplirosisDto,
            onSuccess: () => toaster.Success("Η δημιουργία της Σειράς Αναπλήρωσης ολοκληρώθηκε με επιτυχία", "Επιτυχία"),
            onError: toasterShowError);
        return res.Model;
    }

    public async Task<SeiraAnaplirosisDto?> UpdateSeiraAnaplirosis(SeiraAnaplirosisDto seiraAnaplirosisDto)
    {
        string url = $"{seiresAnaplirosisUrl}/Update";
        var res = await httpSvc.PostJson<SeiraAnaplirosisDto>(url, seiraAnaplirosisDto,
            onSuccess: () => toaster.Success("Η ενημέρωση της Σειράς Αναπλήρωσης ολοκληρώθηκε με επιτυχία", "Επιτυχία"),
            onError: toasterShowError);
        return res.Model;
    }

    /// <summary>
    /// The id goes in the path: id 3 gives /api/Ergazomenos/SeiresAnaplirosis/3.
    /// </summary>
    public async Task DeleteSeiraAnaplirosis(int seiraAnaplirosisId)
    {
        string url = $"{seiresAnaplirosisUrl}/{seiraAnaplirosisId}";
        await httpSvc.Delete(url,
            onSuccess: () => toaster.Success("Η διαγραφή της Σειράς Αναπλήρωσης ολοκληρώθηκε με επιτυχία", "Διαγραφή"),
            onError: toasterShowError);
    }

    /// <summary>
    /// The response Model is discarded, so callers must reload the list to see the new order.
    /// </summary>
    public async Task MoveUpSeiraAnaplirosis(SeiraAnaplirosisDto seiraAnaplirosisDto)
    {
        string url = $"{seiresAnaplirosisUrl}/MoveUp";
        await httpSvc.PostJson<SeiraAnaplirosisDto>(url, seiraAnaplirosisDto,
            onSuccess: () => toaster.Success("Η Σειράς Αναπλήρωσης άλλαξε με επιτυχία", "Επιτυχία"),
            onError: toasterShowError);
    }

    /// <summary>
    /// Same as MoveUp but posts to the MoveDown route, with the same toast text.
    /// </summary>
    public async Task MoveDownSeiraAnaplirosis(SeiraAnaplirosisDto seiraAnaplirosisDto)
    {
        string url = $"{seiresAnaplirosisUrl}/MoveDown";
        await httpSvc.PostJson<SeiraAnaplirosisDto>(url, seiraAnaplirosisDto,
            onSuccess: () => toaster.Success("Η Σειράς Αναπλήρωσης άλλαξε με επιτυχία", "Επιτυχία"),
            onError: toasterShowError);
    }
}
