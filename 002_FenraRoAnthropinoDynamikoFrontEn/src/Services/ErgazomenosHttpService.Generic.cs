/*
 * Client for the server's Ergazomenos endpoints and for a few Organogramma and Monada lookup
 * endpoints, built on a generic CRUD HTTP service. The constructor fixes the base URL and an error
 * callback. Each method then builds a URL, calls the shared httpSvc with GET, POST, PATCH or a
 * file download, and returns the response's Model. Most calls send failures to toasterShowError.
 * The Excel download uses the local _toasterShowError instead.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;

/// <summary>
/// T must be an ErgazomenosBaseDto with an int key, and int is also passed to the CRUD base as its
/// key type.
/// </summary>
public class ErgazomenosHttpService<T> : CrudHttpService<T, int> where T : ErgazomenosBaseDto, IEntityDto<int>
{
    /// <summary>
    /// Error callback with the signature (url, message). It ignores the URL and shows the message
    /// as an error toast titled "Σφάλμα".
    /// </summary>
    protected readonly Action<string, string> _toasterShowError;
    protected IToaster _toaster { get; }

    public ErgazomenosHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
    {
        // Set after the base constructor runs, so every $"{this.baseUrl}/..." path below resolves
        // under /api/Ergazomenos.
        this.baseUrl = "/api/Ergazomenos";
        this._toasterShowError = (url, errorMsg) => this.toaster.Error(errorMsg, "Σφάλμα");
    }
    
    /// <summary>
    /// Whatever T is, the results come back as ErgazomenosBaseDto, using the base GetSubset with
    /// the action name "GetListSubset".
    /// </summary>
    public async Task<Subset<ErgazomenosBaseDto>> GetBaseSubset(SubsetRequest subsetRequest) => 
        await GetSubset<ErgazomenosBaseDto>(subsetRequest, "GetListSubset");

    public async Task<Subset<ErgazomenosDto>> GetSubsetErgazomenos(SubsetRequest subsetRequest) =>
        (await this.httpSvc.PostJson<Subset<ErgazomenosDto>>($"{this.baseUrl}/SubsetErgazomenos", subsetRequest,
                onError: toasterShowError))
            .Model;


    /// <summary>
    /// The id is posted as the JSON body, not placed in the path.
    /// </summary>
    public async Task<List<TopothetisiEfthnis>> GetAthrismaDiastimatonSeThesiEfthinis(int ergazomenosId) =>
        (await this.httpSvc.PostJson<List<TopothetisiEfthnis>>($"{this.baseUrl}/GetAthrismaDiastimatonSeThesiEfthinis", ergazomenosId,
            onError: toasterShowError)).Model;


    /// <summary>
    /// The path is written out in full rather than built from baseUrl, so changing baseUrl does not
    /// move this call.
    /// </summary>
    public async Task<List<ThesiErgazomenouDto>> GetTopothetiseisErgazomenon(ErgazomenoiWithDateRequest req) =>
        (await this.httpSvc.PostJson<List<ThesiErgazomenouDto>>("/api/Ergazomenos/TopothetiseisErgazomenon", req,
            onError: toasterShowError))
        .Model;

    public async Task<List<ErgazomenosMeThesiDto>> GetErgazomenoiThesis(int thesiId) =>
        (await this.httpSvc.GetJson<List<ErgazomenosMeThesiDto>>($"{this.baseUrl}/ErgazomenoiThesis/{thesiId}", onError: toasterShowError))
        .Model;

    public async Task<List<ErgazomenosDto>> GetErgazomenoiByIds(int[] ergazomenoiIds) =>
        (await this.httpSvc.PostJson<List<ErgazomenosDto>>($"{this.baseUrl}/Ergazomenoi", ergazomenoiIds,
            onError: toasterShowError)).Model;

    /// <summary>
    /// A confirmation toast is shown only on success, and errors go to toasterShowError.
    /// </summary>
    public async Task ForceMoveOrganogrammaVersion(int versionId, DateTime apo)
    {
        // https://localhost:7187/api/Ergazomenos/Force/VersionApo/1/13%2009%202024
        var url = $"{this.baseUrl}/Force/VersionApo/{versionId}/{DateToUrl(apo)}";
        await this.httpSvc.Patch(url, () => this.toaster.Success("Η αλλαγή της ημερομηνίας έναρξης της έκδοσης άλλαξε με επιτυχία", "Αλλαγή ημερομηνίας"),
            toasterShowError);
    }

    public async Task GetErgazomenoiAuthExcel()
    {
        var url = $"{this.baseUrl}/ErgazomenoiAuthExcel";
        // This is the only call that passes _toasterShowError rather than toasterShowError.
        await this.httpSvc.DownloadFile(url, null, this._toasterShowError);
    }

    public async Task<List<ErgazomenosMinimalDto>>GetErgazomenosMinimalByIds(int[] ergazomenoiIds) =>
        (await this.httpSvc.PostJson<List<ErgazomenosMinimalDto>>($"{this.baseUrl}/GetErgazomenosMinimalByIds", ergazomenoiIds,
            onError: toasterShowError)).Model;
    
    public async Task<Subset<ErgazomenosMinimalDto>> GetMinimalSubset(SubsetRequest subsetRequest) => 
        (await httpSvc.PostJson<Subset<ErgazomenosMinimalDto>>($"{this.baseUrl}/GetListSubsetMinimal", subsetRequest,
            onError: toasterShowError)).Model;

    /// <summary>
    /// These three lookups use fixed /api/Organogramma and /api/Monada paths, not baseUrl. Each
    /// returns id and text pairs.
    /// </summary>
    public async Task<List<Pair<int,string>> >GetOrganogrammataPairs()=>
        (await httpSvc.GetJson<List<Pair<int, string>>>($"/api/Organogramma/OrganogrammaPairs",
            onError: toasterShowError)).Model;

    public async Task<List<Pair<int,string>> >GetMonadaPairs(int selectedOrganogrammaId)=>
        (await httpSvc.GetJson<List<Pair<int, string>>>($"/api/Organogramma/MonadaPairs/{selectedOrganogrammaId}",
            onError: toasterShowError)).Model;

    public async Task<List<Pair<int,string>> >GetThesiPairs(int selectedMonadaId)=>
        (await httpSvc.GetJson<List<Pair<int, string>>>($"/api/Monada/ThesiPairs/{selectedMonadaId}",
            onError: toasterShowError)).Model;

    public async Task<Subset<ErrorDto>> LoadErgazomenosDataStateErrors(int? startIndex = null, int? length = null)
    {
        var url = $"{this.baseUrl}/DataStateErrors";
        // Segments are appended only for non-null values, in order. For example, startIndex 20 and
        // length 10 give /api/Ergazomenos/DataStateErrors/20/10, and with both null the bare path
        // is requested.
        if (startIndex != null)
            url += $"/{startIndex}";
        if (length != null)
            url += $"/{length}";
        return (await httpSvc.GetJson<Subset<ErrorDto>>(url, 
            onError: this.toasterShowError)).Model;
    }
}
