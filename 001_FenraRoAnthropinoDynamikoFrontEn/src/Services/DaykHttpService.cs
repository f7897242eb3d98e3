/*
 * Wraps the /api/Dayk endpoints for the front end, grouped by region into Klimakia, Vathmoi,
 * Payroll, StoicheiaRythmiseis, ProtypoMisthodosias, StoicheiaYpologismouProtypon,
 * StoicheiaSymvasis and Eggrafes calls. Each method builds a route by appending an action name and
 * any path ids to the inherited baseUrl. It then calls the inherited httpSvc with the matching
 * HTTP verb and hands back the Model of the response wrapper. Read calls pass null as the success
 * callback and show nothing on success, while write, generation and download calls pass a lambda
 * that raises a success toast. Every call passes the inherited toasterShowError for failures. The
 * class adds no state of its own beyond setting baseUrl, so its methods need no particular call
 * order.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
/// <summary>
/// Specialises the generic CRUD client for DaykErgazomenosDto with an int key. The methods below
/// add named endpoints on top of what the base offers, and all of them share the same baseUrl.
/// </summary>
public class DaykHttpService : CrudHttpService<DaykErgazomenosDto, int>
{
    public DaykHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider)
    {
        // This runs after the base constructor. Every route in this class is built by appending to
        // this value, so changing it moves all of them at once. For example, GetDaykExcel(42)
        // requests /api/Dayk/GetDaykExcel/42.
        baseUrl = "/api/Dayk";
    }
    #region Dayk New
    /// <summary>
    /// The SubsetRequest travels as the JSON body of a POST, not in the URL. Passing null as the
    /// success callback keeps listing silent, and the caller receives only result.Model, the Subset
    /// of rows.
    /// </summary>
    public async Task<Subset<DaykErgazomenosMistKlimakioXronoepidomaDto>> GetSubsetDaykErgazomenosMistKlimakia(SubsetRequest subsetRequest)
    {
        string url = $"{baseUrl}/GetSubsetDaykErgazomenosMistKlimakia";
        var result = await httpSvc.PostJson<Subset<DaykErgazomenosMistKlimakioXronoepidomaDto>>(url, subsetRequest, null, toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// Returns ValueTask with no value because the file itself is handled inside
    /// httpSvc.DownloadFile. The caller's only feedback is the success toast or toasterShowError.
    /// </summary>
    public async ValueTask GetDaykExcel(int daykErgazomenosId)
    {
        string url = $"{baseUrl}/GetDaykExcel/{daykErgazomenosId}";
        await httpSvc.DownloadFile(url, () => toaster.Success("Η λήψη του Πρότυπου Excel ολοκληρώθηκε με επιτυχία!", "Λήψη Πρότυπου Excel"), toasterShowError);
    }

    /// <summary>
    /// Plain GET with the record id as the last path segment. There is no success toast, and the
    /// caller gets the deserialised Model.
    /// </summary>
    public async Task<DaykErgazomenosMistKlimakioXronoepidomaDto> GetDaykErgazomenosKlimakioByIdAsync(int daykErgazomenosMistKlimakioId)
    {
        string url = $"{baseUrl}/GetDaykErgazomenosKlimakioById/{daykErgazomenosMistKlimakioId}";
        var model = await httpSvc.GetJson<DaykErgazomenosMistKlimakioXronoepidomaDto>(url, null, toasterShowError);
        return model.Model;
    }

    /// <summary>
    /// Asks the server to generate Klimakia for one DaykErgazomenos with a GET that carries only
    /// the id, so no data is sent in a body. The toast comes from the callback handed to httpSvc;
    /// this method does not check the returned bool before showing it.
    /// </summary>
    public async Task<bool> AutomatiDimiourgiaKlimakionDaykAsync(int daykErgazomenosId)
    {
        string url = $"{baseUrl}/AutomatiDimiourgiaKlimakionDayk/{daykErgazomenosId}";
        var model = await httpSvc.GetJson<bool>(url, () => toaster.Success("Η αυτόματη δημιουργία ολοκληρώθηκε με επιτυχία", "Δημιουργία"), toasterShowError);

        return model.Model;
    }

    /// <summary>
    /// POSTs the whole dto as JSON and returns the bool in Model. No id appears in the URL.
    /// </summary>
    public async Task<bool> CreateKlimakioDaykAsync(DaykErgazomenosMistKlimakioXronoepidomaDto dto)
    {
        string url = $"{baseUrl}/CreateKlimakioDayk";
        var model = await httpSvc.PostJson<bool>(url, dto, () => toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Δημιουργία"), toasterShowError);

        return model.Model;
    }

    /// <summary>
    /// Uses PUT with no id in the URL, so whatever identifies the record being updated has to
    /// travel inside dto.
    /// </summary>
    public async Task<bool> UpdateKlimakioDaykAsync(DaykErgazomenosMistKlimakioXronoepidomaDto dto)
    {
        string url = $"{baseUrl}/UpdateKlimakioDayk";
        var model = await httpSvc.PutJson<bool>(url, dto, () => toaster.Success("Η ενημέρωση της εγγραφής ολοκληρώθηκε με επιτυχία", "Ενημέρωση"), toasterShowError);

        return model.Model;
    }

    /// <summary>
    /// DELETE with the id in the path. Nothing is returned, so callers get no result value to check
    /// and rely on the toasts.
    /// </summary>
    public async Task DeleteKlimakioDaykAsync(int klimakioDaykId)
    {
        string url = $"{baseUrl}/DeleteKlimakioDayk/{klimakioDaykId}";
        await httpSvc.Delete(url, () => toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή"), toasterShowError);
    }
    #endregion

    #region Vathmoi Dayk

    /// <summary>
    /// Vathmoi calls follow the same pattern as the Klimakia group: a POST for the subset, a GET by
    /// id, a POST to create, a PUT to update, a DELETE, and a GET that triggers generation.
    /// </summary>
    public async Task<Subset<DaykErgazomenosVathmosDto>> GetSubsetDaykErgazomenosVathmoiAsync(SubsetRequest subsetRequest)
    {
        string url = $"{baseUrl}/GetSubsetDaykErgazomenosVathmoi";
        var result = await httpSvc.PostJson<Subset<DaykErgazomenosVathmosDto>>(url, subsetRequest, null, toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// The id goes in the path and the read is silent, returning Model as the
    /// DaykErgazomenosVathmosDto.
    /// </summary>
    public async Task<DaykErgazomenosVathmosDto> GetDaykErgazomenosVathmosByIdAsync(int daykErgazomenosVathmosId)
    {
        string url = $"{baseUrl}/GetDaykErgazomenosVathmosById/{daykErgazomenosVathmosId}";
        var model = await httpSvc.GetJson<DaykErgazomenosVathmosDto>(url, null, toasterShowError);
        return model.Model;
    }

    /// <summary>
    /// Sends dto as the POST body. The bool in Model is the caller's only result.
    /// </summary>
    public async Task<bool> CreateVathmoDaykAsync(DaykErgazomenosVathmosDto dto)
    {
        string url = $"{baseUrl}/CreateVathmoDayk";
        var model = await httpSvc.PostJson<bool>(url, dto, () => toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Δημιουργία"), toasterShowError);

        return model.Model;
    }

    /// <summary>
    /// PUT with the id carried inside dto rather than in the route.
    /// </summary>
    public async Task<bool> UpdateVathmoDaykAsync(DaykErgazomenosVathmosDto dto)
    {
        string url = $"{baseUrl}/UpdateVathmoDayk";
        var model = await httpSvc.PutJson<bool>(url, dto, () => toaster.Success("Η ενημέρωση της εγγραφής ολοκληρώθηκε με επιτυχία", "Ενημέρωση"), toasterShowError);

        return model.Model;
    }

    /// <summary>
    /// The route segment uses vathmosDaykId as given; the Task completes without a value.
    /// </summary>
    public async Task DeleteVathmoDaykAsync(int vathmosDaykId)
    {
        string url = $"{baseUrl}/DeleteVathmoDayk/{vathmosDaykId}";
        await httpSvc.Delete(url, () => toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή"), toasterShowError);
    }

    /// <summary>
    /// GET triggering generation of Vathmoi for one DaykErgazomenos. It shares its success message
    /// with the other AutomatiDimiourgia calls.
    /// </summary>
    public async Task<bool> AutomatiDimiourgiaVathmonDaykAsync(int daykErgazomenosId)
    {
        string url = $"{baseUrl}/AutomatiDimiourgiaVathmonDayk/{daykErgazomenosId}";
        var model = await httpSvc.GetJson<bool>(url, () => toaster.Success("Η αυτόματη δημιουργία ολοκληρώθηκε με επιτυχία", "Δημιουργία"), toasterShowError);

        return model.Model;
    }
    #endregion

    #region DaykErgazomenosPayroll

    /// <summary>
    /// Payroll calls repeat the same six-call pattern as Klimakia and Vathmoi, against their own
    /// route names.
    /// </summary>
    public async Task<Subset<DaykErgazomenosPayrollDto>> GetSubsetDaykErgazomenosPayrollsAsync(SubsetRequest subsetRequest)
    {
        string url = $"{baseUrl}/GetSubsetDaykErgazomenosPayrolls";
        var result = await httpSvc.PostJson<Subset<DaykErgazomenosPayrollDto>>(url, subsetRequest, null, toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// Silent GET returning the single DaykErgazomenosPayrollDto from Model.
    /// </summary>
    public async Task<DaykErgazomenosPayrollDto> GetDaykErgazomenosPayrollByIdAsync(int daykErgazomenosPayrollId)
    {
        string url = $"{baseUrl}/GetDaykErgazomenosPayrollById/{daykErgazomenosPayrollId}";
        var model = await httpSvc.GetJson<DaykErgazomenosPayrollDto>(url, null, toasterShowError);
        return model.Model;
    }

    /// <summary>
    /// POSTs the dto and returns the bool from Model.
    /// </summary>
    public async Task<bool> CreatePayrollDaykAsync(DaykErgazomenosPayrollDto dto)
    {
        string url = $"{baseUrl}/CreatePayrollDayk";
        var model = await httpSvc.PostJson<bool>(url, dto, () => toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Δημιουργία"), toasterShowError);

        return model.Model;
    }

    /// <summary>
    /// PUT with no id segment, so the dto must carry the record's identity.
    /// </summary>
    public async Task<bool> UpdatePayrollDaykAsync(DaykErgazomenosPayrollDto dto)
    {
        string url = $"{baseUrl}/UpdatePayrollDayk";
        var model = await httpSvc.PutJson<bool>(url, dto, () => toaster.Success("Η ενημέρωση της εγγραφής ολοκληρώθηκε με επιτυχία", "Ενημέρωση"), toasterShowError);

        return model.Model;
    }

    /// <summary>
    /// DELETE with the payroll id in the path and no return value.
    /// </summary>
    public async Task DeleteDaykErgazomenosPayrollAsync(int daykErgazomenosPayrollId)
    {
        string url = $"{baseUrl}/DeleteDaykErgazomenosPayroll/{daykErgazomenosPayrollId}";
        await httpSvc.Delete(url, () => toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή"), toasterShowError);
    }

    /// <summary>
    /// GET that triggers Payroll generation for the given DaykErgazomenos id.
    /// </summary>
    public async Task<bool> AutomatiDimiourgiaPayrollsDaykAsync(int daykErgazomenosId)
    {
        string url = $"{baseUrl}/AutomatiDimiourgiaPayrollsDayk/{daykErgazomenosId}";
        var model = await httpSvc.GetJson<bool>(url, () => toaster.Success("Η αυτόματη δημιουργία ολοκληρώθηκε με επιτυχία", "Δημιουργία"), toasterShowError);

        return model.Model;
    }

    #endregion

    #region Stoicheia Rythmiseis Dayk
    /// <summary>
    /// StoicheiaRythmiseis has only list, update, generate, copy and exclude calls here, with no
    /// create, delete or by-id read.
    /// </summary>
    public async Task<Subset<DaykErgazomenosStoicheioRythmisiDto>> GetSubsetDaykErgazomenosStoicheiaRythmiseisAsync(SubsetRequest subsetRequest)
    {
        string url = $"{baseUrl}/GetSubsetDaykErgazomenosStoicheiaRythmiseis";
        var result = await httpSvc.PostJson<Subset<DaykErgazomenosStoicheioRythmisiDto>>(url, subsetRequest, null, toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// PUT of one dto. The route carries no id.
    /// </summary>
    public async Task<bool> UpdateStoicheiaRythmiseisDaykAsync(DaykErgazomenosStoicheioRythmisiDto dto)
    {
        string url = $"{baseUrl}/UpdateStoicheiaRythmiseisDayk";
        var model = await httpSvc.PutJson<bool>(url, dto, () => toaster.Success("Η ενημέρωση της εγγραφής ολοκληρώθηκε με επιτυχία", "Ενημέρωση"), toasterShowError);

        return model.Model;
    }

    /// <summary>
    /// GET carrying only daykErgazomenosId, so the server decides what gets generated from that id
    /// alone.
    /// </summary>
    public async Task<bool> AutomatiDimiourgiaStoicheiaRythmiseisDaykAsync(int daykErgazomenosId)
    {
        string url = $"{baseUrl}/AutomatiDimiourgiaStoicheiaRythmiseisDayk/{daykErgazomenosId}";
        var model = await httpSvc.GetJson<bool>(url, () => toaster.Success("Η αυτόματη δημιουργία ολοκληρώθηκε με επιτυχία", "Δημιουργία"), toasterShowError);

        return model.Model;
    }

    /// <summary>
    /// The two ids are appended in order, daykErgazomenosId then ergIdToCopy. For example, (12, 4)
    /// requests /api/Dayk/AntigrafiStoicheiaRythmiseisDayk/12/4, and swapping the arguments sends a
    /// different request.
    /// </summary>
    public async Task<bool> AntigrafiStoicheiaRythmiseisDaykAsync(int daykErgazomenosId, int ergIdToCopy)
    {
        string url = $"{baseUrl}/AntigrafiStoicheiaRythmiseisDayk/{daykErgazomenosId}/{ergIdToCopy}";
        var model = await httpSvc.GetJson<bool>(url, () => toaster.Success("Η αυτόματη δημιουργία ολοκληρώθηκε με επιτυχία", "Δημιουργία"), toasterShowError);

        return model.Model;
    }

    /// <summary>
    /// GET with only the id in the path. It passes the same success toast text as the generation
    /// call above.
    /// </summary>
    public async Task<bool> AutomatiEksairesiStoicheiaRythmiseisDaykAsync(int daykErgazomenosId)
    {
        string url = $"{baseUrl}/AutomatiEksairesiStoicheiaRythmiseisDayk/{daykErgazomenosId}";
        var model = await httpSvc.GetJson<bool>(url, () => toaster.Success("Η αυτόματη δημιουργία ολοκληρώθηκε με επιτυχία", "Δημιουργία"), toasterShowError);

        return model.Model;
    }
    #endregion

    #region DaykErgazomenosProtypoMisthodosias
    /// <summary>
    /// ProtypoMisthodosias calls follow the list, by-id, create, update and delete pattern, plus
    /// one generation call.
    /// </summary>
    public async Task<Subset<DaykErgazomenosProtypoMisthodosiasDto>> GetSubsetDaykErgazomenosProtypaMisthodosias(SubsetRequest subsetRequest)
    {
        string url = $"{baseUrl}/GetSubsetDaykErgazomenosProtypaMisthodosias";
        var result = await httpSvc.PostJson<Subset<DaykErgazomenosProtypoMisthodosiasDto>>(url, subsetRequest, null, toasterShowError);
        return result.Model;
    }
    /// <summary>
    /// Silent GET by id, returning Model.
    /// </summary>
    public async Task<DaykErgazomenosProtypoMisthodosiasDto> GetDaykErgazomenosProtypoMisthodosiasByIdAsync(int daykErgazomenosProtypoMisthodosiasId)
    {
        string url = $"{baseUrl}/GetDaykErgazomenosProtypoMisthodosiasById/{daykErgazomenosProtypoMisthodosiasId}";
        var model = await httpSvc.GetJson<DaykErgazomenosProtypoMisthodosiasDto>(url, null, toasterShowError);
        return model.Model;
    }
    /// <summary>
    /// POST of dto, returning the bool from Model.
    /// </summary>
    public async Task<bool> CreateDaykErgazomenosProtypoMisthodosiasAsync(DaykErgazomenosProtypoMisthodosiasDto dto)
    {
        string url = $"{baseUrl}/CreateDaykErgazomenosProtypoMisthodosias";
        var model = await httpSvc.PostJson<bool>(url, dto, () => toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Δημιουργία"), toasterShowError);
        return model.Model;
    }
    /// <summary>
    /// PUT of dto. The record's identity comes from the body.
    /// </summary>
    public async Task<bool> UpdateDaykErgazomenosProtypoMisthodosiasAsync(DaykErgazomenosProtypoMisthodosiasDto dto)
    {
        string url = $"{baseUrl}/UpdateDaykErgazomenosProtypoMisthodosias";
        var model = await httpSvc.PutJson<bool>(url, dto, () => toaster.Success("Η ενημέρωση της εγγραφής ολοκληρώθηκε με επιτυχία", "Ενημέρωση"), toasterShowError);
        return model.Model;
    }

    /// <summary>
    /// DELETE by id in the path, with nothing returned to the caller.
    /// </summary>
    public async Task DeleteDaykErgazomenosProtypoMisthodosiasAsync(int daykErgazomenosProtypoMisthodosiasId)
    {
        string url = $"{baseUrl}/DeleteDaykErgazomenosProtypoMisthodosias/{daykErgazomenosProtypoMisthodosiasId}";
        await httpSvc.Delete(url, () => toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή"), toasterShowError);

    }

    /// <summary>
    /// Uses httpSvc.Get with no result type, so unlike the bool-returning AutomatiDimiourgia calls
    /// this one gives the caller no value. Only the toasts report the outcome.
    /// </summary>
    public async Task AutomatiDimiourgiaEidiSymvasisStoicheiaMisthodosiasAsync(int daykErgazomenosId)
    {
        string url = $"{baseUrl}/AutomatiDimiourgiaEidiSymvasisStoicheiaMisthodosias/{daykErgazomenosId}";
        await httpSvc.Get(url, () => toaster.Success("Η Δημιουργία των Συνδέσεων Στοιχείων με Είδη Σύμβασης ολοκληρώθηκε με επιτυχία", "Δημιουργία"), toasterShowError);
    }
    #endregion

    #region Stoicheia Ypologismou Protypon
    /// <summary>
    /// POST of the SubsetRequest with no success toast, returning the Subset from Model.
    /// </summary>
    public async Task<Subset<DaykErgazomenosStoicheioYpologismouProtyponDto>> GetSubsetDaykStoicheiaYpologismonProtypon(SubsetRequest subsetRequest)
    {
        string url = $"{baseUrl}/GetSubsetDaykStoicheiaYpologismonProtypon";
        var result = await httpSvc.PostJson<Subset<DaykErgazomenosStoicheioYpologismouProtyponDto>>(url, subsetRequest, null, toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// Triggered by a GET with the id in the path and no result value. Success is shown only
    /// through the generic toast.
    /// </summary>
    public async Task FillStoicheiaYpologismonProtypon(int daykErgazomenosId)
    {
        string url = $"{baseUrl}/FillStoicheiaYpologismonProtypon/{daykErgazomenosId}";
        await httpSvc.Get(url, () => toaster.Success("Η ενέργεια ολοκληρώθηκε με επιτυχία", "Ενέργεια"), toasterShowError);
    }

    /// <summary>
    /// The request carries only stoicheioYpologismouProtyponId and no new value. Whatever change is
    /// saved is decided on the server from that id alone.
    /// </summary>
    public async Task ExereiteApoTonYpologismoChanged(int stoicheioYpologismouProtyponId)
    {
        string url = $"{baseUrl}/ExereiteApoTonYpologismoChanged/{stoicheioYpologismouProtyponId}";
        await httpSvc.Get(url, () => toaster.Success("Η αποθήκευση της εγγραφής ολοκληρώθηκε με επιτυχία", "Αποθήκευση"), toasterShowError);
    }
    #endregion

    #region StoicheiaSymvasis

    /// <summary>
    /// The route has no ESS id segment, so any filtering by it has to be carried inside
    /// subsetRequest.
    /// </summary>
    public async Task<Subset<SymvasiStoicheioMisthodosiasListDto>> GetSubsetStoicheiaSymvaseisByESSId(SubsetRequest subsetRequest)
    {
        string url = $"{baseUrl}/GetSubsetStoicheiaSymvaseisByESSId";
        var result = await httpSvc.PostJson<Subset<SymvasiStoicheioMisthodosiasListDto>>(url, subsetRequest, null, toasterShowError);
        return result.Model;
    }

    #endregion

    #region Eggrafes
    /// <summary>
    /// Returns grouped rows (DaykErgazomenosEggrafiGroupedDto), while create and update below work
    /// with the ungrouped DaykErgazomenosEggrafiDto.
    /// </summary>
    public async Task<Subset<DaykErgazomenosEggrafiGroupedDto>> GetSubsetDaykErgazomenosEggrafesAsync(SubsetRequest subsetRequest)
    {
        string url = $"{baseUrl}/GetSubsetDaykErgazomenosEggrafes";
        var result = await httpSvc.PostJson<Subset<DaykErgazomenosEggrafiGroupedDto>>(url, subsetRequest, null, toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// Takes a SubsetRequestIndex instead of a plain SubsetRequest and returns a
    /// PreviousNextInfoResponse from Model. It is posted silently like the other reads.
    /// </summary>
    public async Task<PreviousNextInfoResponse> PreviousNextInfoDaykErgazomenosEggrafesGroupedAsync(SubsetRequestIndex subsetRequest)
    {
        string url = $"{baseUrl}/PreviousNextInfoDaykErgazomenosEggrafesGrouped";
        var result = await httpSvc.PostJson<PreviousNextInfoResponse>(url, subsetRequest, null, toasterShowError);
        return result.Model;
    }


    /// <summary>
    /// Appends three segments in the fixed order id, etos, minas. Passing etos and minas in the
    /// wrong order builds a different route.
    /// </summary>
    public async Task<DaykErgazomenosEggrafiGroupedDto> GetDaykErgazomenosEggrafesByIdAsync(int daykErgazomenosEggrafiId, int etos, int minas)
    {
        string url = $"{baseUrl}/GetDaykErgazomenosEggrafesById/{daykErgazomenosEggrafiId}/{etos}/{minas}";
        var result = await httpSvc.GetJson<DaykErgazomenosEggrafiGroupedDto>(url, null, toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// Creates from one ungrouped dto by POST and returns the bool from Model.
    /// </summary>
    public async Task<bool> CreateDaykErgazomenosEggrafesAsync(DaykErgazomenosEggrafiDto dto)
    {
        string url = $"{baseUrl}/CreateDaykErgazomenosEggrafes";
        var model = await httpSvc.PostJson<bool>(url, dto, () => toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Δημιουργία"), toasterShowError);
        return model.Model;
    }

    /// <summary>
    /// Sends the whole list as one JSON array in a single PUT, so all rows go in one request. An
    /// empty list is still sent.
    /// </summary>
    public async Task<bool> UpdateDaykErgazomenosEggrafesAsync(List<DaykErgazomenosEggrafiDto> dtos)
    {
        string url = $"{baseUrl}/UpdateDaykErgazomenosEggrafes";
        var model = await httpSvc.PutJson<bool>(url, dtos, () => toaster.Success("Η ενημέρωση της εγγραφής ολοκληρώθηκε με επιτυχία", "Ενημέρωση"), toasterShowError);
        return model.Model;
    }

    /// <summary>
    /// DELETE by id, using the route name exactly as written here, with no value returned.
    /// </summary>
    public async Task DeleteDaykErgazomenosEggrafesAsync(int daykErgazomenosEggrafiId)
    {
        string url = $"{baseUrl}/DeleteDaykErgazomenosEggrafesAsync/{daykErgazomenosEggrafiId}";
        await httpSvc.Delete(url, () => toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή"), toasterShowError);
    }

    /// <summary>
    /// Silent GET keyed by id, etos and minas in that order. It returns the list of
    /// YpologismenoStoicheioMisthodosiasExtendedDto from Model and sends no body.
    /// </summary>
    public async Task<List<YpologismenoStoicheioMisthodosiasExtendedDto>> ProxeirosYpologismosDaykApoProtypoAsync(int daykErgazomenosId, int etos, int minas)
    {
        string url = $"{baseUrl}/ProxeirosYpologismosDaykApoProtypo/{daykErgazomenosId}/{etos}/{minas}";
        var result = await httpSvc.GetJson<List<YpologismenoStoicheioMisthodosiasExtendedDto>>(url, null, toasterShowError);
        return result.Model;
    }
    #endregion
}
