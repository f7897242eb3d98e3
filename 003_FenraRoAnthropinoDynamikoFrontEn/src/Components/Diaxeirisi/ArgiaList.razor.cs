/*
 * Shows a grid of ArgiaDto records for one calendar year, with a year picker, a TyposArgias
 * filter, a count of the year's records, an action that creates a year's records, and delete. On
 * start it selects the current year, installs that year's date-range filter as the initial filter,
 * and builds the year and type option lists before counting. Year changes, creation and deletion
 * recount through a zero-length request, then refresh the grid through OnFilterChanged or
 * ReloadGridData. LoadSubset fills the page that BaseList requests.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.Utilities.Logic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Authorize]
public partial class ArgiaList : BaseList<ArgiaDto>
{
    [Inject] public ArgiaHttpService ArgiaHttpService { get; set; } = null!;

    public int SelectedEtos { get; set; }
    public int? SelectedTyposArgias { get; set; }
    public Dictionary<int, string> Eti { get; set; } = null!;
    public List<Pair<int, string>> TypoiArgias { get; set; } = null!;
    public int ArgiesEtousCount { get; set; }
    public int? IdToDelete { get; set; }

    protected override async Task OnInitializedAsync()
    {
        SelectedEtos = DateTime.Now.Year;
        InitialFilters = new List<PropertyFilter>
        {
            GetEtosFilter(SelectedEtos)
        };

        // Range(start, 20) gives the ten years before the current one and the nine after it, so
        // year Y offers Y-10 through Y+9.
        Eti = Enumerable.Range(SelectedEtos - 10, 20).ToDictionary(x => x, x => x.ToString());
        TypoiArgias = EnumHelper.GetDescriptionsList<TyposArgias>();
        SelectedTyposArgias = null;

        await CountArgiesEtous();
    }

    private PropertyFilter GetEtosFilter(int etos)
    {
        // The range runs from the first day of the year to the first day of the next.
        return new PropertyFilter("imerominia", $"[{etos}/01/01,{etos + 1}/01/01]");
    }

    private async Task LoadArgiesEtous(int etos)
    {
        SelectedEtos = etos;
        await CountArgiesEtous();

        var etosFilter = GetEtosFilter(SelectedEtos);
        // The count is refreshed before the grid filter changes, so both reflect the new year.
        await OnFilterChanged(new PropertyFilter(etosFilter.PropertyName, etosFilter.Filter));
    }

    private async Task CountArgiesEtous()
    {
        var etosFilter = GetEtosFilter(SelectedEtos);

        // A zero length asks for no rows, because only FilteredLength is read. The request filters
        // by year alone, so the count ignores the type filter.
        var counterRequest = new SubsetRequest
        {
            Length = 0,
            Filters = new List<PropertyFilter>
            {
                etosFilter
            }
        };

        var counter = await ArgiaHttpService.GetFullSubset(counterRequest);
        ArgiesEtousCount = counter.FilteredLength;
    }

    private async Task CreateArgiesEtous()
    {
        await ArgiaHttpService.CreateArgiesEtous(SelectedEtos);
        await LoadArgiesEtous(SelectedEtos);
    }

    private async Task DeleteArgia()
    {
        // Does nothing when no record is selected. The selection is cleared only after a
        // successful delete.
        if (IdToDelete.HasValue)
        {
            await ArgiaHttpService.Delete(IdToDelete.Value);
            await CountArgiesEtous();

            IdToDelete = null;
            ReloadGridData();
        }
    }

    private async Task ApplyFilterTyposArgias(int? typosArgias)
    {
        SelectedTyposArgias = typosArgias;
        // A null selection sends a null filter value under the same property name.
        await OnFilterChanged(new PropertyFilter(nameof(TyposArgias), SelectedTyposArgias?.ToString()));
    }

    public override async Task LoadSubset()
    {
        Subset = await ArgiaHttpService.GetFullSubset(SubsetRequest);
    }
}
