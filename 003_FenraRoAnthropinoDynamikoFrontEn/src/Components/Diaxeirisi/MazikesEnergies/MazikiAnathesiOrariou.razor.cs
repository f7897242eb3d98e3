/*
 * Razor page that starts a bulk schedule assignment for employees and units picked through
 * organogram filters, then shows its progress as it is pushed over SignalR. On initialization it
 * joins a SignalR group and subscribes to progress events. The button handler copies the filter
 * selections into the request and asks the SignalR service to start the job. Each progress event
 * replaces the stored snapshot and re-renders the page. Disposal leaves the group and
 * unsubscribes, undoing what initialization set up.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.MazikesEnergies;

[Route("/Diaxeirisi/MazikesEnergeiesMisthodosia/AnathesiOrariou")]
[Layout(typeof(LayoutChooser))]
public partial class MazikiAnathesiOrariou : ComponentBase, IAsyncDisposable
{
    public OrganogrammaFiltersDto ErgazomenoiFilters { get; set; } = new OrganogrammaFiltersDto();
    /// <summary>
    /// The start date defaults to the local time at which the component was created.
    /// </summary>
    public MazikiAnathesiOrarionRequest MazikiAnathesiOrarionRequest { get; set; } = new MazikiAnathesiOrarionRequest
    {
        ImerominiaApo = DateTime.Now
    };

    [Inject]
    public ProsopikoSignalrService ProsopikoSignalrService { get; set; } = null!;

    [Inject]
    public IToaster Toaster { get; set; } = null!;

    [Inject]
    public PairsProsopikoHttpService PairsHttpService { get; set; } = null!;

    public bool IsErgazomenoiModalOpen { get; set; } = false;

    public MazikiAnathesiOrarionProgressDto? YpologismosProgress { get; set; }
    public bool IsSettingUpOrganogrammaFilters { get; set; }

    /// <summary>
    /// Read this only after a progress event has set YpologismosProgress. The result is an integer
    /// percent, so 37 of 120 gives 3700 / 120 = 30. A total of zero or less gives 0, which avoids
    /// dividing by zero.
    /// </summary>
    public int ProgressBarValue => YpologismosProgress!.SynoloErgazomenon <= 0 ?
        0 :
        YpologismosProgress!.YpologismenoiErgazomenoi * 100 / YpologismosProgress!.SynoloErgazomenon;

    protected override async Task OnInitializedAsync()
    {
        await registerToSignalR();
    }

    private async Task OnProsthikiClicked()
    {
        // Filter selections reach the request only here, at click time.
        MazikiAnathesiOrarionRequest.ErgazomenoiIds = ErgazomenoiFilters.ErgazomenoiIds;
        MazikiAnathesiOrarionRequest.MonadesIds = ErgazomenoiFilters.MonadesIds;
        MazikiAnathesiOrarionRequest.MeYpagomenesMonades = ErgazomenoiFilters.MeYpagomenesMonades;

        // Progress comes back later through OnMazikiAnathesiOrarionProgressed, not as a result of
        // this call.
        await ProsopikoSignalrService.StartMazikiAnathesiOrarion(MazikiAnathesiOrarionRequest);

        StateHasChanged();
    }

    private void MazikiAnathesiOrarionProgressed(object? sender, MazikiAnathesiOrarionProgressDto e)
    {
        YpologismosProgress = e;

        StateHasChanged();
    }

    private async Task registerToSignalR()
    {
        // DisposeAsync must leave a group with this same name.
        await ProsopikoSignalrService.JoinGroupAsync("pub_maziki_anathesi_orarion");

        ProsopikoSignalrService.OnMazikiAnathesiOrarionProgressed += MazikiAnathesiOrarionProgressed;
    }

    public async ValueTask DisposeAsync()
    {
        await ProsopikoSignalrService.LeaveGroupAsync("pub_maziki_anathesi_orarion");

        ProsopikoSignalrService.OnMazikiAnathesiOrarionProgressed -= MazikiAnathesiOrarionProgressed;
    }
}
