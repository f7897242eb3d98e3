/*
 * Shows a grid of monades, available to signed-in users only. On start it fetches the
 * organogrammata, takes the first one flagged Protevon, loads its versions, and builds the default
 * filters and a title sort before running the first load itself. Each page of rows comes from
 * MonadaHttpService for the current SubsetRequest. In select mode the grid's selection replaces
 * SelectedMonades and is handed to the parent on save; deleting uses IdToDelete, then reloads the
 * grid.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using System.Collections.ObjectModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Monades;

[Authorize]
[Layout(typeof(Shared.MainLayout))]
public partial class MonadesList : BaseList<MonadaDto>
{
    [Parameter]
    public bool IsSelectMode { get; set; }
    [Parameter]
    public EventCallback<List<MonadaDto>> OnSelectedMonadesChanged { get; set; }
    [Inject]
    public MonadaHttpService MonadaHttpService { get; set; }
    [Inject]
    public OrganogrammaHttpService OrganogrammaHttpService { get; set; }
    public int? IdToDelete { get; set; }

    private List<OrganogrammaDto> Organogrammata { get; set; } = null!;

    private List<OrganogrammaVersionDto> OrganogrammaVersions { get; set; } = null!;

    public bool IsOrganogrammaDataLoaded { get; set; }

    public ObservableCollection<MonadaDto> SelectedMonades { get; set; }
        = new ObservableCollection<MonadaDto>();

    protected override async Task OnInitializedAsync()
    {
        InitialAutoLoadData = false;
        Organogrammata = await OrganogrammaHttpService.GetOrganogrammataAsync();
        // If no organogramma is flagged Protevon, OrganogrammaVersions is never assigned and stays
        // null despite its declaration, and the OrganogrammaId filter gets a null value.
        var dfOrganogramma = Organogrammata.FirstOrDefault(o => o.Protevon);
        if (dfOrganogramma != null)
        {
            OrganogrammaVersions = await OrganogrammaHttpService.GetOrganogrammaVersionsAsync(dfOrganogramma.Id);
        }

        InitialFilters = new List<PropertyFilter>()
        {
            new("Energi", "True"),
            new("Episimi", "True"),
            new("OrganogrammaId", dfOrganogramma?.Id.ToString())
        };
        InitialSorts = new List<PropertySort>()
        {
            new("Titlos", false)
        };

        IsOrganogrammaDataLoaded = true;
        // The first load runs here, after the filters exist, so the first query already carries
        // the defaults.
        await OnFiltersChanged(InitialFilters.ToArray());
    }

    public override async Task LoadSubset()
    {
        Subset = await MonadaHttpService.GetSubset(SubsetRequest);
    }

    private void OnSelectedMonadesChange(IEnumerable<MonadaDto> selectedMonades)
    {
        SelectedMonades = new ObservableCollection<MonadaDto>(selectedMonades);
    }

    private void SaveSelectedMonades()
    {
        // ToList hands the parent a separate list, so later changes to SelectedMonades are not
        // seen in it.
        OnSelectedMonadesChanged.InvokeAsync(SelectedMonades.ToList());
    }

    private async Task Delete()
    {
        // IdToDelete must be set before this runs, or .Value throws; it is cleared only after the
        // grid reload.
        await MonadaHttpService.Delete(IdToDelete!.Value);
        ReloadGridData();
        IdToDelete = null;
    }
}
