/*
 * Shows a payroll list of employees in a data table, fed page by page from the HTTP service
 * through SubsetRequest. On initialization the request is taken from the parent or cloned from the
 * cascaded filter store, and the organogram filters, default filters and sorts are derived from
 * it. The table then calls OnLoadSubset, which fetches the page and rebuilds the preselected rows.
 * Deletion, handing a selection back to the parent, and Excel export all reuse the same request
 * and service, so OnInitialized must have set SubsetRequest before any of them run.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Ergazomenoi;

[Authorize]
[Authorize]
[Layout(typeof(LayoutChooser))]
public partial class ErgazomenosList : ComponentBase
{
    /// <summary>
    /// Shared across the app; OnInitialized reads the stored state of this list from it when no
    /// request is passed in.
    /// </summary>
    [CascadingParameter]
    public AppFiltersStateStore AppFiltersStateStore { get; set; }

    [Parameter]
    public EventCallback<List<ErgazomenosMisthodosiaSnapshotDto>> ErgazomenoiSelectionCompleted { get; set; }

    [Parameter]
    public bool SelectAdditionalFiltersByDefault { get; set; }

    [Parameter]
    public SubsetRequest SubsetRequest { get; set; }

    [Parameter]
    public List<PropertyFilter> DefaultAndLockedFilterList { get; set; }

    /// <summary>
    /// Defaults to edit mode unless the parent passes another mode or null.
    /// </summary>
    [Parameter]
    public ErgazomenosListMode? Mode { get; set; } = ErgazomenosListMode.EditMode;

    [Parameter]
    public bool ShowReportsAndActions { get; set; } = true;

    /// <summary>
    /// Ids the parent wants preselected; OnLoadSubset matches them against the loaded rows.
    /// </summary>
    [Parameter]
    public List<int> SelectedErgazomenoiIds { get; set; } = new();

    [Parameter]
    public bool ExcelExportEnabled { get; set; } = true;

    [Parameter]
    public IEnumerable<ErgazomenosMisthodosiaSnapshotDto> SelectedErgazomenoi { get; set; } = new List<ErgazomenosMisthodosiaSnapshotDto>();

    [Inject]
    public ErgazomenosMisthodosiaHttpService ErgazomenosHttpService { get; set; }

    /// <summary>
    /// Set before DeleteErgazomeno runs; while null, that method does nothing.
    /// </summary>
    public int? IdToDelete { get; set; }

    public List<PropertyFilter> InitialFilters { get; set; }

    public List<PropertySort> InitialSorts { get; set; }

    public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new();

    public List<string> RequiredFilters { get; set; } = new();

    public EgDataTable<ErgazomenosMisthodosiaSnapshotDto> DataTable { get; set; }

    public Subset<ErgazomenosMisthodosiaSnapshotDto> Subset { get; set; }

    public bool IsExcelExporting { get; set; }

    protected override void OnInitialized()
    {
        // The key names this list's entry in the store, so every instance of the list reads the
        // same stored state.
        var filterState = this.AppFiltersStateStore.GetState("ErgazomenosMisthodosiaList");

        // A request passed by the parent is used as given; the stored one is cloned only when none
        // was passed.
        if (this.SubsetRequest is null)
        {
            this.SubsetRequest = filterState.SubsetRequest.Clone();
        }

        // Every organogram filter value is read out of this one SubsetRequest, so the filters
        // start from whatever the parent or the store held.
        this.OrganogrammaFilters = new OrganogrammaFiltersDto
        {
            OrganogrammaIds = FilterHelper.GetFilterList<int>(this.SubsetRequest, "organogrammaIds", createFilter: true),
            MonadesIds = FilterHelper.GetFilterList<int>(this.SubsetRequest, "monadesIds", createFilter: true),
            MeYpagomenesMonades = FilterHelper.GetFilterSingle<bool>(this.SubsetRequest, "meYpagomenesMonades", createFilter: true),
            ErgazomenoiIds = FilterHelper.GetFilterList<int>(this.SubsetRequest, "ergazomenoiIds", createFilter: true),
            Onoma = FilterHelper.GetFilterSingle<string>(this.SubsetRequest, "onoma", createFilter: true),
            Eponimo = FilterHelper.GetFilterSingle<string>(this.SubsetRequest, "eponimo", createFilter: true)
        };

        // InitialFilters is not a parameter, so it is normally null here; the guard keeps any list
        // already set.
        if (this.InitialFilters is null)
        {
            this.InitialFilters = new();
        }

        // Locked filters go in first, followed by the fixed defaults below.
        if (this.DefaultAndLockedFilterList is not null && this.DefaultAndLockedFilterList.Any())
        {
            this.InitialFilters.AddRange(this.DefaultAndLockedFilterList);
        }

        // The status filter carries the enum's integer as text, and each flag carries
        // bool.ToString(), which is "True".
        this.InitialFilters.AddRange(new List<PropertyFilter>
        {
            new(nameof(ErgazomenosSnapshotDto.KatastasiErgazomenou), ((int)KatastasiErgazomenou.Energos).ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.VareaStinEnergiSymvasi), true.ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.EidosSymvasisStinEnergiSymvasi), true.ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.EidosApascholisisStinEnergiSymvasi), true.ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.KatigoriaEkpaidefsisStinEnergiSymvasi), true.ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.EidosErgazomenouStinEnergiSymvasi), true.ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.KladosStinEnergiSymvasi), true.ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.EidikotitaStinEnergiSymvasi), true.ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.EtiketesSymvasisStinEnergiSymvasi), true.ToString()),
            new(nameof(ErgazomenosProsopikoFormRequest.ImerominiaSymvasisStinTeleftaiaSymvasi), true.ToString())
        });

        // Listed as surname first, then first name.
        this.InitialSorts = new()
        {
            new PropertySort(nameof(ErgazomenosSnapshotDto.Eponimo), false),
            new PropertySort(nameof(ErgazomenosSnapshotDto.Onoma), false)
        };

        // The null-conditional with == true treats a null list like an empty one; only a non-empty
        // organogram selection makes the sub-unit flag required.
        if (this.OrganogrammaFilters.OrganogrammaIds?.Any() == true)
        {
            this.RequiredFilters.Add("meYpagomenesMonades");
        }
    }

    private async Task OnLoadSubset()
    {
        // Fetches one page with the current request, including any filters and paging the table
        // has applied.
        this.Subset = await this.ErgazomenosHttpService.GetErgazomenosMisthodosiaListSubset(this.SubsetRequest);
        // The table reads Subset as soon as this returns; an answer that came at once, inside a
        // render, would reach it only on a later render, so it is handed to the table here.
        if (this.DataTable != null) this.DataTable.Subset = this.Subset;

        // Only rows on the page just loaded can match, so preselected ids outside this page are
        // not added to SelectedErgazomenoi.
        if (this.SelectedErgazomenoiIds?.Any() == true)
        {
            var selectedErgazomenoi = this.Subset?.Data?.Where(e => this.SelectedErgazomenoiIds.Contains(e.ErgazomenosId));
            this.SelectedErgazomenoi = new List<ErgazomenosMisthodosiaSnapshotDto>(selectedErgazomenoi);
        }
    }

    private async Task DeleteErgazomeno()
    {
        if (this.IdToDelete.HasValue)
        {
            await this.ErgazomenosHttpService.Delete(this.IdToDelete.Value);
            this.IdToDelete = null;

            // The table reads its rows again (through OnLoadSubset), so the deleted one goes.
            this.DataTable?.ReloadGridData();
        }
    }

    private async Task CompleteErgazomenoiSelection(IEnumerable<ErgazomenosMisthodosiaSnapshotDto> selectedErgazomenoi)
    {
        // The parent always receives a materialized List, never a deferred sequence.
        await this.ErgazomenoiSelectionCompleted.InvokeAsync(selectedErgazomenoi.ToList());
    }

    private async Task OnExportExcelClicked()
    {
        // Stays true while the download is awaited, so the page can show export progress.
        this.IsExcelExporting = true;

        // Asks for as many rows as the last result's total, so the file holds every matching row,
        // not one page. For example, with a total of 250 and 25 rows per page, the clone requests
        // 250 rows.
        var subsetRequest = this.SubsetRequest.Clone(withLength: this.Subset.TotalLength);

        await this.ErgazomenosHttpService.DownloadErgazomenoiMisthodosiasExcel(subsetRequest);

        this.IsExcelExporting = false;
    }
}
