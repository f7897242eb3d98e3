using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;

/// <summary>
/// The documents of one domain record of an employee (a contract, the personal documents, ...),
/// each with its document kind: upload under a chosen kind, download and delete. Every change is
/// handed to OnEggrafaErgazomenouChange with the employee's whole document list as it now stands,
/// which the card holds; this list shows its own part of it, as handed back through Eggrafa.
/// </summary>
public partial class EggrafaWithTypeList
{
    [Parameter] public string HeaderTitle { get; set; }
    [Parameter] public int ErgazomenosId { get; set; }
    [Parameter] public int? DmsDomainTypeId { get; set; }
    [Parameter] public string DmsDomainTypeName { get; set; }
    [Parameter] public string DmsDomainTypePerigrafi { get; set; }
    /// <summary>
    /// The domain type whose document kinds are offered.
    /// </summary>
    [Parameter] public string DmsDomainTypeNameFilter { get; set; }
    [Parameter] public List<ErgazomenosEggrafoListDto> Eggrafa { get; set; }
    [Parameter] public TroposProvolisFormasEggrafouErgazomenou TroposProvolis { get; set; }
    [Parameter] public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange { get; set; }
    /// <summary>
    /// A caller may pass its own documents service; otherwise the registered one is used.
    /// </summary>
    [Parameter] public ErgazomenoiEggrafaHttpService ErgazomenoiEggrafaHttpService { get; set; }
    /// <summary>
    /// The payroll screens view the documents only: no deletion.
    /// </summary>
    [Parameter] public bool IsMisthodosiaView { get; set; }

    [Inject] private ErgazomenoiEggrafaHttpService RegisteredEggrafaHttpService { get; set; }
    [Inject] private CacheListsService CacheListsService { get; set; }
    [Inject] private IProsopikoAppStateService AppStateSrv { get; set; }

    private ErgazomenoiEggrafaHttpService EggrafaHttpService => ErgazomenoiEggrafaHttpService ?? RegisteredEggrafaHttpService;

    public EidosEggrafouDto[] EidiEggrafou { get; set; }
    public List<ErgazomenosEggrafoListDto> EggrafaList { get; set; } = new();
    public int? SelectedEidosEggrafouId { get; set; }
    public int? IdToDelete { get; set; }
    public bool IsLoading { get; set; }

    protected override async Task OnInitializedAsync()
    {
        EidiEggrafou = (await CacheListsService.GetAllEidiEggrafoyCached())
            ?.Where(ee => ee.DmsDomainType?.Name == DmsDomainTypeNameFilter)
            .ToArray();
    }

    protected override void OnParametersSet()
    {
        EggrafaList = Eggrafa != null ? new List<ErgazomenosEggrafoListDto>(Eggrafa) : new();
    }

    private async Task HandleFileUpload(InputFileChangeEventArgs e)
    {
        IsLoading = true;
        var eggrafa = new List<ErgazomenosEggrafoListDto>();
        var streams = new List<TaldevelStreamContent>();
        foreach (var file in e.GetMultipleFiles(e.FileCount).Take(10))
        {
            streams.Add(new TaldevelStreamContent
            {
                FileName = file.Name,
                StreamContent = new StreamContent(file.OpenReadStream(AppStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes))
            });
            eggrafa.Add(new ErgazomenosEggrafoListDto
            {
                DmsDomainType = DmsDomainTypeName,
                DmsDomainTypeId = DmsDomainTypeId,
                DmsDomainTypePerigrafi = DmsDomainTypePerigrafi,
                ErgazomenosId = ErgazomenosId,
                EidosEggrafouId = SelectedEidosEggrafouId ?? 0,
                DocumentName = file.Name,
                MimeType = file.ContentType,
                KatastasiEggrafou = KatastasiEggrafou.EcheiYpovlithei,
                ImerominiaProskomisis = DateTime.Now
            });
        }

        // The answer is the employee's documents, the new ones among them.
        var uploaded = await EggrafaHttpService.UploadFilesToEggrafa(eggrafa, streams);
        if (uploaded != null)
        {
            await OnEggrafaErgazomenouChange.InvokeAsync(uploaded);
        }
        IsLoading = false;
    }

    private async Task DeleteEggrafo()
    {
        if (IdToDelete.HasValue && await EggrafaHttpService.DeleteEggrafoErgazomenou(IdToDelete.Value))
        {
            // The employee's documents as now stored, read as the card reads them.
            var stored = await EggrafaHttpService.GetEggrafaErgazomenouSubset(new SubsetRequest
            {
                StartIndex = 0, Length = 100, Sorts = new List<PropertySort> { new PropertySort("Id", true) },
                Filters = new List<PropertyFilter> { new PropertyFilter("ErgazomenosId", ErgazomenosId.ToString()) }
            });
            await OnEggrafaErgazomenouChange.InvokeAsync(stored?.Data?.ToList() ?? new List<ErgazomenosEggrafoListDto>());
        }
        IdToDelete = null;
    }
}
