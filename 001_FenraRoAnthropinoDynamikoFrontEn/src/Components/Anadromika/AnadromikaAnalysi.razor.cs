/*
 * Code-behind for a Razor component that loads an analysis model for the selected record and
 * narrows its rows and columns according to filter toggles. Typos changes, the ShowAll toggle,
 * clearing the difference toggle and closing the edit dialog all refetch Model through
 * AnadromikaHttpService and then reapply the column filter. The difference filter instead prunes
 * the current Model in place. The handlers share filter state through request, SelectedTypos,
 * ShowAll and ShowMeDiafora.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika;

using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

[Layout(typeof(LayoutChooser))]
public partial class AnadromikaAnalysi : ComponentBase
{
    [Parameter]
    public AnadromikaStateService AnadromikaStateService { get; set; } = null!;

    public AnadromikaRequestDto request { get; set; } = new AnadromikaRequestDto();

    public AnadromikoAnalysiDto Model { get; set; } = null!;

    public TyposAnadromikon SelectedTypos { get; set; }
    public bool ShowMeDiafora { get; set; }
    public bool ShowAll { get; set; }
    public AnadromikoErgazomenosGroupedStoicheioInfo? SelectedStoicheio { get; set; }
    public int? SelectedAnadromikoErgazomenosYpologismosId { get; set; }

    /// <summary>
    /// Needs both Model and AnadromikaStateService.Anadromiko to be loaded, since it dereferences
    /// them without a null check.
    /// </summary>
    public bool IsAnadromikoErgazomenosEditable
    {
        get
        {
            return AnadromikaStateService.Anadromiko.KatastasiYpologismou != KatastasiYpologismouMisthodosias.Oristikopoiimeni
                    && Model.KatastasiAnadromikouErgazomenou != KatastasiAnadromikouErgazomenou.Xorizei;
        }
    }

    /// <summary>
    /// Model is fetched only when a selected employee exists; otherwise it stays null and nothing
    /// is filtered.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        SelectedTypos = AnadromikaStateService.TyposAnadromikouFilter;
        if (AnadromikaStateService.SelectedErgazomenosId is not null)
        {
            request.AnadromikoErgazomenosId = AnadromikaStateService.SelectedAnadromikoErgazomenosId!.Value;
            request.TyposAnadromikonFilter = this.SelectedTypos;
            Model = await this.AnadromikaStateService.AnadromikaHttpService.GetAnadromikaAnalysi(request);
            FilterColumnsByTypos(this.SelectedTypos);
            if (this.SelectedTypos is TyposAnadromikon.Ola
                || this.SelectedTypos is TyposAnadromikon.Ola
                || this.SelectedTypos is TyposAnadromikon.MonoMeDiafora)
            {
                this.ShowMeDiafora = true;
                await OnViewMonoMeDiaforaFilterChanged();
            }
        }
    }

    /// <summary>
    /// Filters the loaded Model in place: keeps rows with HasDiafora, drops elements whose Poso
    /// equals ProigoumenoPoso, then keeps only columns whose Id matches a remaining element's
    /// EidosSymvasisStoicheioMisthodosiasId. For example, an element at 120 against 100 stays,
    /// while one at 100 against 100 is removed.
    /// </summary>
    public async Task OnViewMonoMeDiaforaFilterChanged()
    {
        if (this.ShowMeDiafora)
        {
            this.Model.Rows = this.Model.Rows.Where(r => r.HasDiafora).ToList();
            foreach (var r in Model.Rows)
            {
                r.Stoicheia = r.Stoicheia.Where(s => s.Poso - s.ProigoumenoPoso != 0).ToList();
            }
            var stoicheiaMeDiaforaIds = Model.Rows.Where(s => s.HasDiafora).SelectMany(s => s.Stoicheia).Select(s => s.EidosSymvasisStoicheioMisthodosiasId).ToList();
            this.Model.Columns = this.Model.Columns.Where(c => stoicheiaMeDiaforaIds.Contains(c.Id)).ToList();
        }
        else
        {
            // The pruned rows cannot be restored locally, so turning the toggle off refetches
            // using the service's stored filter.
            await OnTyposFilterChanged((int)this.AnadromikaStateService.TyposAnadromikouFilter);
        }
        StateHasChanged();
    }

    public async Task OnViewAllFilterChanged()
    {
        if (this.ShowAll)
        {
            await OnTyposFilterChanged((int)TyposAnadromikon.Ola);
        }
        else
        {
            await this.OnTyposFilterChanged((int)this.SelectedTypos);
        }
        StateHasChanged();  
    }

    /// <summary>
    /// Replaces Model wholesale, so any earlier difference pruning is lost; ShowMeDiafora is reset
    /// to keep the toggle consistent with the fresh data. The request keeps the chosen typos even
    /// when ShowAll forces the Ola column filter.
    /// </summary>
    public async Task OnTyposFilterChanged(int selectedTypos)
    {
        request.TyposAnadromikonFilter = (TyposAnadromikon)selectedTypos;
        Model = await this.AnadromikaStateService.AnadromikaHttpService.GetAnadromikaAnalysi(request);
        if (this.ShowAll)
        {
            FilterColumnsByTypos(TyposAnadromikon.Ola);
        }
        else
        {
            FilterColumnsByTypos((TyposAnadromikon)selectedTypos);
        }
        this.ShowMeDiafora = false;
        StateHasChanged();
    }

    /// <summary>
    /// Only these two typos values narrow the columns; any other value leaves Model.Columns
    /// unchanged.
    /// </summary>
    private void FilterColumnsByTypos(TyposAnadromikon typosAnadromikon)
    {
        if (typosAnadromikon == TyposAnadromikon.MonoProsKataviles)
        {
            this.Model.Columns = this.Model.Columns.Where(c => c.ColumnType != TyposOmadasStoicheiouMisthodosias.MonoPros
                                                                && c.ColumnType != TyposOmadasStoicheiouMisthodosias.MonoApo).ToList();
        }
        else if (typosAnadromikon == TyposAnadromikon.MonoProsApoKataviles)
        {
            this.Model.Columns = this.Model.Columns.Where(c => c.ColumnType == TyposOmadasStoicheiouMisthodosias.MonoPros
                                                                || c.ColumnType == TyposOmadasStoicheiouMisthodosias.MonoApo).ToList();
        }
    }
    /// <summary>
    /// Called when the edit dialog closes; the refetch reuses the last request so the grid reflects
    /// any saved edits.
    /// </summary>
    private async Task EditAnadromikoYpologismosClosed()
    {
        SelectedAnadromikoErgazomenosYpologismosId = null;
        Model = await this.AnadromikaStateService!.AnadromikaHttpService.GetAnadromikaAnalysi(request);
        FilterColumnsByTypos(this.SelectedTypos);
        StateHasChanged();
    }
}
