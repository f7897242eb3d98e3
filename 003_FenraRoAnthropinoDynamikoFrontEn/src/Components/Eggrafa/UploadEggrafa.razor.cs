/*
 * Lists, uploads and downloads an employee's documents for one DMS domain type. The Eggrafa setter
 * keeps only the entries of that type in EggrafaDomainType. On start it loads document kinds from
 * the cache when none are passed, then narrows them by domain type name. An upload pairs a stream
 * with a new DTO for each file, sends them together and passes the returned list to the parent. A
 * download fetches each stored file in turn.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;

[Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
public partial class UploadEggrafa
{
    [Parameter]
    public EggrafaViewOptions ViewOption { get; set; }

    [Parameter]
    public int ErgazomenosId { get; set; }

    [Parameter]
    public int? DmsDomainTypeId { get; set; }

    [Parameter]
    public string DmsDomainTypeName { get; set; }
        
    [Parameter]
    public string DmsDomainTypePerigrafi { get; set; }

    [Parameter]
    public string DmsDomainTypeNameFilter { get; set; }

    [Parameter]
    public string Class { get; set; }

    [Parameter]
    public string ButtonsClass { get; set; } = "d-flex align-items-start";

    [Parameter]
    public bool ColumnButtons { get; set; }

    [Parameter]
    public List<ErgazomenosEggrafoListDto> Eggrafa
    {
        // The getter always returns null, so the filtered list is read from EggrafaDomainType
        // instead.
        get => null;
        set
        {
            if (value != null)
            {
                // Filters by whatever DmsDomainTypeId holds when the setter runs; a null list
                // becomes an empty one.
                EggrafaDomainType = value
                    .Where(e => e.DmsDomainTypeId == DmsDomainTypeId)
                    .ToList();
            }
            else
            {
                EggrafaDomainType = new List<ErgazomenosEggrafoListDto>();
            }
        }
    }

    public List<ErgazomenosEggrafoListDto> EggrafaDomainType { get; set; }

    [Parameter]
    public string TitlosModal { get; set; }

    [Parameter]
    public TroposProvolisFormasEggrafouErgazomenou TroposProvolis { get; set; }

    [Parameter]
    public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange { get; set; }
        
    [Parameter]
    public EidosEggrafouDto[] EidiEggrafou { get; set; }

    [Inject]
    public ErgazomenoiEggrafaHttpService ErgazomenoiEggrafaHttpService { get; set; }

    [Inject]
    public CacheListsService CacheListsService { get; set; }

    [Inject]
    public IToaster _toaster { get; set; }

    [Inject]
    public IProsopikoAppStateService _appStateSrv { get; set; }

    public bool IsModalOpen { get; set; }
    public bool IsUploadModalOpen { get; set; }
    /// <summary>
    /// True only for the MonoKoumpi view option.
    /// </summary>
    public bool IsOnlyKoumpi => ViewOption == EggrafaViewOptions.MonoKoumpi;

    protected override async Task OnInitializedAsync()
    {
        if (EidiEggrafou == null)
        {
            EidiEggrafou = await CacheListsService.GetAllEidiEggrafoyCached();
        }

        // Keeps kinds whose domain type name equals the filter; the `?.` lets a null array stay
        // null.
        EidiEggrafou = EidiEggrafou
            ?.Where(ee => ee.DmsDomainType?.Name == DmsDomainTypeNameFilter)
            .ToArray();
    }

    private async Task HandleFileUpload(InputFileChangeEventArgs e)
    {
        var domainTypObjects = new List<ErgazomenosEggrafoListDto>();
        var taldevelStreams = new List<TaldevelStreamContent>();

        // All chosen files are allowed through GetMultipleFiles, then only the first ten are kept
        // and the rest are ignored.
        foreach (var file in e.GetMultipleFiles(e.FileCount).Take(10))
        {
            // Each stream is limited to MaxAllowedUploadSizeInBytes from the front-end options.
            taldevelStreams.Add(new TaldevelStreamContent
            {
                FileName = file.Name,
                StreamContent = new StreamContent(file
                    .OpenReadStream(_appStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes))
            });
            // The DTO is added at the same index as its stream, so the two lists pair up by
            // position; DmsDomainTypeId must be non-null here.
            domainTypObjects.Add(new ErgazomenosEggrafoListDto
            {
                DmsDomainType = DmsDomainTypeName,
                DmsDomainTypeId = DmsDomainTypeId.Value,
                ErgazomenosId = ErgazomenosId,
                KatastasiEggrafou = KatastasiEggrafou.ENARKSISEpexergasia,
                ImerominiaProskomisis = DateTime.Now
            });
        }

        var eggrafaAppendDataList = await ErgazomenoiEggrafaHttpService
            .UploadFilesToEggrafa(domainTypObjects, taldevelStreams);

        // The parent receives the list returned by the service, not the DTOs built above.
        await OnEggrafaErgazomenouChange.InvokeAsync(eggrafaAppendDataList);
    }

    private async Task OnEggrafaChanged(List<ErgazomenosEggrafoListDto> eggrafa)
    {
        // Copies the list, so later changes to the caller's list do not change this component's
        // list.
        EggrafaDomainType = new List<ErgazomenosEggrafoListDto>(eggrafa);

        if (!OnEggrafaErgazomenouChange.HasDelegate)
        {
            return;
        }

        await OnEggrafaErgazomenouChange.InvokeAsync(eggrafa);
    }

    private async void DownloadAllFiles()
    {
        // Only documents that already have a DmsId can be downloaded; the others are skipped.
        var eggrafaIdsList = EggrafaDomainType.Select(x => x.DmsId)
            .Where(x =>
                x.HasValue)
            .ToList();

        if (eggrafaIdsList.Count() is 0)
        {
            _toaster.Warning("Δεν υπάρχουν διαθέσιμα αρχεία για κατέβασμα.");
            return;
        }

        // Downloads run one after another, each awaited before the next starts.
        foreach (var dmsId in eggrafaIdsList)
        {
            await ErgazomenoiEggrafaHttpService.DownloadFile(dmsId.Value);
        }

        // The count is the number of ids requested; for example, three stored documents give "3".
        _toaster.Success($"Κατέβηκαν συνολικά {eggrafaIdsList.Count()} αρχεία.");
    }
}
