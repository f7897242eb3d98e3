/*
 * Blazor page for one Parousiologio chosen by the route id. On init it builds a
 * ParousiologioStateService from the injected services, then loads the model data, the lists and
 * the filters in that order. It then joins six SignalR groups keyed by the id and subscribes
 * progress handlers to them. Each progress event replaces a stored GenericProgressDto, which
 * drives one of two percentage bars. A finish without errors clears that DTO, shows a success
 * toast and rebinds the employee grid. DisposeAsync leaves the same groups and removes the same
 * handlers.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.DataModel;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Parousiologio;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Parousiologia/{ParousiologioId:int}/")]
public partial class ParousilogioDetail : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Child list component whose Grid is rebound after a data pull finishes without errors.
    /// </summary>
    private ParousiologioErgazomenoiList ParousiologioErgazomenoiListComponent;

    [Parameter]
    public int ParousiologioId { get; set; }

    [Inject]
    public ParousiologioHttpService ParousiologioHttpService { get; set; }

    [Inject]
    public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }

    [Inject]
    private NavigationManager NavigationManager { get; set; }

    [Inject]
    public MisthodosiaSignalrService MisthodosiaSignalrService { get; set; }

    [Inject]
    public ThesiHttpService ThesiHttpService { get; set; }

    [Inject]
    public IToaster _toaster { get; set; }

    [Inject]
    public IMisthodosiaAppStateService _appStateSrv { get; set; }

    /// <summary>
    /// Not injected. It is created per page instance in OnInitializedAsync and bound to
    /// ParousiologioId.
    /// </summary>
    public ParousiologioStateService ParousiologioStateService { get; set; }

    /// <summary>
    /// Latest progress shared by the five pulls that use AntlisiDedomenonParousiologiouProgressed.
    /// It is null before the first event and again after a clean finish.
    /// </summary>
    public GenericProgressDto EnimerosiProgressDto { get; set; }
    public GenericProgressDto AntlisiOlonEnimerosiProgressDto { get; set; }

    /// <summary>
    /// Integer percentage. For example, CurrentIndex 3 of SynoloIndex 8 gives 300 / 8 = 37. A
    /// SynoloIndex of zero or less returns 0 instead of dividing. It reads EnimerosiProgressDto, so
    /// it is only usable while that DTO is non-null.
    /// </summary>
    public int ProgressBarValue => EnimerosiProgressDto.SynoloIndex <= 0 ? 0 : EnimerosiProgressDto.CurrentIndex * 100 / EnimerosiProgressDto.SynoloIndex;

    /// <summary>
    /// Same calculation for the all-data pull, read from its own DTO.
    /// </summary>
    public int AntlisiOlonProgressBarValue => AntlisiOlonEnimerosiProgressDto.SynoloIndex <= 0 ? 0 : AntlisiOlonEnimerosiProgressDto.CurrentIndex * 100 / AntlisiOlonEnimerosiProgressDto.SynoloIndex;

    protected override async Task OnInitializedAsync()
    {
        // Must exist before the loads below, which all run on it.
        ParousiologioStateService = new ParousiologioStateService(ParousiologioHttpService, PairsMisthodosiaHttpService, MisthodosiaSignalrService, ThesiHttpService, _toaster, _appStateSrv, NavigationManager, ParousiologioId);

        //Parousiologio model init and load arguments list
        await ParousiologioStateService.InitParousiologioModelData();

        // Runs after the model is initialised and before InitFilters, which comes last.
        await ParousiologioStateService.LoadLists();

        ParousiologioStateService.InitFilters();

        //Hub Connection
        await registerToSignalR();

        // Re-renders once all awaited loading and group joins are done.
        StateHasChanged();
    }

    private void AntlisiDedomenonParousiologiouProgressed(object sender, GenericProgressDto e)
    {
        EnimerosiProgressDto = e;

        // A finished run that reported errors keeps its DTO, so its last state stays on screen.
        if (EnimerosiProgressDto.Finished && !EnimerosiProgressDto.Errors.Any())
        {
            EnimerosiProgressDto = null;
            _toaster.Success($"Τα Δεδομένα Αντλήθηκαν.");
            ParousiologioErgazomenoiListComponent.Grid.Rebind();
        }

        // Re-renders for every event, so the bar follows each progress step.
        StateHasChanged();
    }

    /// <summary>
    /// Same flow as the handler above, but it only updates the all-data DTO, so the two bars never
    /// overwrite each other.
    /// </summary>
    private void AntlisiOlonTonDedomenonParousiologiouProgressed(object sender, GenericProgressDto e)
    {
        AntlisiOlonEnimerosiProgressDto = e;

        if (AntlisiOlonEnimerosiProgressDto.Finished && !AntlisiOlonEnimerosiProgressDto.Errors.Any())
        {
            AntlisiOlonEnimerosiProgressDto = null;
            _toaster.Success($"Τα Δεδομένα Αντλήθηκαν.");
            ParousiologioErgazomenoiListComponent.Grid.Rebind();
        }

        StateHasChanged();
    }

    private async Task registerToSignalR()
    {
        // Group names embed the id, so only events for this Parousiologio reach this page.
        await MisthodosiaSignalrService.JoinGroupAsync($"pub_parousiologio_antlisi_olon_{ParousiologioId}");
        MisthodosiaSignalrService.OnAntlisiOlonTonDedomenonParousiologiouProgressed += AntlisiOlonTonDedomenonParousiologiouProgressed;

        await MisthodosiaSignalrService.JoinGroupAsync($"pub_parousiologio_{ParousiologioId}");
        // This group and the four below share one handler, so the pull that reported last sets
        // EnimerosiProgressDto.
        MisthodosiaSignalrService.OnAntlisiErgazomenonParousiologiouProgressed += AntlisiDedomenonParousiologiouProgressed;

        await MisthodosiaSignalrService.JoinGroupAsync($"pub_parousiologio_antlisi_apergias_{ParousiologioId}");
        MisthodosiaSignalrService.OnAntlisiDedomenonApergionParousiologiouProgressed += AntlisiDedomenonParousiologiouProgressed;

        await MisthodosiaSignalrService.JoinGroupAsync($"pub_parousiologio_antlisi_apousias_{ParousiologioId}");
        MisthodosiaSignalrService.OnAntlisiDedomenonApousionParousiologiouProgressed += AntlisiDedomenonParousiologiouProgressed;

        await MisthodosiaSignalrService.JoinGroupAsync($"pub_parousiologio_antlisi_astheneias_{ParousiologioId}");
        MisthodosiaSignalrService.OnAntlisiDedomenonAstheneiasParousiologiouProgressed += AntlisiDedomenonParousiologiouProgressed;

        await MisthodosiaSignalrService.JoinGroupAsync($"pub_parousiologio_antlisi_yperorion_{ParousiologioId}");
        MisthodosiaSignalrService.OnAntlisiDedomenonYperorionParousiologiouProgressed += AntlisiDedomenonParousiologiouProgressed;
    }

    /// <summary>
    /// Mirrors registerToSignalR group by group, so the shared SignalR service stops calling
    /// handlers on this disposed page.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        //Hub Connection
        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_parousiologio_antlisi_olon_{ParousiologioId}");
        MisthodosiaSignalrService.OnAntlisiOlonTonDedomenonParousiologiouProgressed -= AntlisiOlonTonDedomenonParousiologiouProgressed;

        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_parousiologio_{ParousiologioId}");
        MisthodosiaSignalrService.OnAntlisiErgazomenonParousiologiouProgressed -= AntlisiDedomenonParousiologiouProgressed;

        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_parousiologio_antlisi_apergias_{ParousiologioId}");
        MisthodosiaSignalrService.OnAntlisiDedomenonApergionParousiologiouProgressed -= AntlisiDedomenonParousiologiouProgressed;

        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_parousiologio_antlisi_apousias_{ParousiologioId}");
        MisthodosiaSignalrService.OnAntlisiDedomenonApousionParousiologiouProgressed -= AntlisiDedomenonParousiologiouProgressed;

        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_parousiologio_antlisi_astheneias_{ParousiologioId}");
        MisthodosiaSignalrService.OnAntlisiDedomenonAstheneiasParousiologiouProgressed -= AntlisiDedomenonParousiologiouProgressed;

        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_parousiologio_antlisi_yperorion_{ParousiologioId}");
        MisthodosiaSignalrService.OnAntlisiDedomenonYperorionParousiologiouProgressed -= AntlisiDedomenonParousiologiouProgressed;
    }
}
