/*
 * Calls the server's ArcheiaErgani HTTP endpoints for the front end, building on the generic CRUD
 * service for ErganiArcheioDetailDto keyed by int. The constructor sets baseUrl, and each method
 * appends an action name and any ids as path segments, then passes the request to httpSvc with an
 * optional success toast callback and toasterShowError for failures. Methods that return data hand
 * back the response's Model, typed as nullable.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class ArcheiaErganiHttpService : CrudHttpService<ErganiArcheioDetailDto, int>
{
    public ArcheiaErganiHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        // Every URL in this class starts from this value, so it must be set before any call.
        baseUrl = "/api/ArcheiaErgani";
    }

    public async Task<Subset<ErganiArcheioDto>> GetListSubset(SubsetRequest subsetRequest)
    {
        // Uses the list DTO type rather than the detail type the base class is built on, targeting
        // the GetListSubset action.
        return await GetSubset<ErganiArcheioDto>(subsetRequest, "GetListSubset");
    }

    public async Task ExportArcheioErgani(int eapArcheioId)
    {
        string url = $"{baseUrl}/ExportArcheioErgani/{eapArcheioId}";
        // Passing null as the success callback means a download shows no success toast, only
        // errors.
        await httpSvc.DownloadFile(url, null, toasterShowError);
    }

    public async Task ExportEditedArcheioErgani(int eapArcheioId, Guid dmsId)
    {
        string url = $"{baseUrl}/ExportEditedArcheioErgani/{eapArcheioId}/{dmsId}";
        await httpSvc.DownloadFile(url, null, toasterShowError);
    }
    public async Task<ErgazomenoiEAType?> SaveDmsFileArcheiouErgani(ArcheioErganiDmsRequest request)
    {
        string url = $"{baseUrl}/SaveArcheioErgani";
        // The toast callback is handed to PostJson and is not invoked here, while the returned
        // Model may be null.
        var result = await httpSvc.PostJson<ErgazomenoiEAType>(url, request, () => toaster.Success("Το Αρχείο Εργάνη αποθηκεύτηκε στον Dms και είναι έτοιμο για επεξεργασία", "Αποθήκευση"), toasterShowError);
        return result.Model;
    }


    public async Task DeleteErgazomenos(int erganiArcheioErgazomenosId)
    {
        string url = $"{baseUrl}/DeleteErgazomenos/{erganiArcheioErgazomenosId}";
        await httpSvc.Delete(url, () => toaster.Success("Ο Εργαζόμενος διαγραφηκε επιτυχώς", "΄Διαγραφή"), toasterShowError);
    }

    public async Task<ErgazomenoiEAType?> SyncArcheioErganiWithDmsFile(ArcheioErganiDmsRequest request)
    {
        string url = $"{baseUrl}/SyncArcheioErganiWithDmsFile";
        var result = await httpSvc.PostJson<ErgazomenoiEAType>(url, request, () => toaster.Success("Το Xml Αρχείο Εργάνη του Dms συγχρονίστηκε", "Επιτυχία"), toasterShowError);
        return result.Model;
    }

    public async Task<ErgazomenoiEAType?> GetXmlDeserializedByDmsId(int eapArcheioId, Guid dmsId)
    {
        string url = $"{baseUrl}/GetXmlDeserializedByDmsId/{eapArcheioId}/{dmsId}";
        var result = await httpSvc.GetJson<ErgazomenoiEAType>(url, null, toasterShowError);
        return result.Model;
    }

    public async Task<List<ArcheioErganiSfalma>?> GetExportArcheioErganiSfalmata(int eapArcheioId)
    {
        string url = $"{baseUrl}/GetExportArcheioErganiSfalmata/{eapArcheioId}";
        var result = await httpSvc.GetJson<List<ArcheioErganiSfalma>>(url, () => toaster.Info("Ο έλεγχος Σφαλμάτων ολοκληρώθηκε με επιτυχία", "Έλεγχος"), toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// Overrides the base update so the PUT goes to the UpdateArcheioErgani action instead of the
    /// base class's route.
    /// </summary>
    public override async Task<ErganiArcheioDetailDto?> Update(ErganiArcheioDetailDto dto)
    {
        string url = $"{baseUrl}/UpdateArcheioErgani";
        var result = await httpSvc.PutJson<ErganiArcheioDetailDto>(url, dto, () => { toaster.Success("Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία"); }, toasterShowError);
        return result?.Model;
    }

    public async Task<List<ErganiKoinotitaDto>?> GetErganiKoinotites(int? otaId = null)
    {
        string url = $"{baseUrl}/GetErganiKoinotites";
        // With otaId 5 the URL becomes /api/ArcheiaErgani/GetErganiKoinotites/5, and with null no
        // id segment is added.
        if (otaId != null)
            url = $"{url}/{otaId.Value}";
        var result = await httpSvc.GetJson<List<ErganiKoinotitaDto>>(url, null, toasterShowError);
        return result.Model;
    }
}
