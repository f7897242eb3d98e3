/*
 * A generic Blazor list component on top of BaseList that shows a Telerik grid with optional add
 * buttons, dynamic filters and two menus. On start it reads the query string, builds the menus and
 * loads the dynamic filters. LoadSubset clears the selection and rebuilds the menus. It then adds
 * predefined criteria and query-string values to SubsetRequest.Filters, skipping names already
 * there regardless of case, and fetches a paged, sorted subset. Each selection change is pushed to
 * the parent and rebuilds the menus, and menu or add clicks are passed to parent callbacks.
 */
using Microsoft.AspNetCore.Components;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.FrontEnd.ViewModels;
using Telerik.Blazor.Components;
using Telerik.Blazor;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.FrontEnd.Extentions;
using FenraRo.Finance.FrontEnd.Pages;
using FenraRo.Finance.FrontEnd.Shared.Layouts;

namespace FenraRo.Finance.FrontEnd.Shared.Controls;

public partial class EgListViewer<TItemDto> : BaseList<TItemDto>
{
    [Parameter]
    public string Title { get; set; }

    [Parameter]
    public Func<MenuItem, Task> OnLeitourgiesMenuItemClicked { get; set; }

    [Parameter]
    public Func<MenuItem, Task> OnEktyposeisMenuItemClicked { get; set; }

    [Parameter]
    public Func<bool, Task> OpenCreateModal { get; set; }


    /// <summary>
    /// These are not parameters. GetMenuItems fills them from HttpService and refills them on each
    /// selection change and reload.
    /// </summary>
    public ICollection<MenuItem> LeitourgiesMenu { get; set; }
    public ICollection<MenuItem> EktyposeisMenu { get; set; }

    [Parameter]
    public RenderFragment Legend { get; set; }

    [Parameter]
    public RenderFragment GridColumnsFragment { get; set; }

    [Parameter]
    public RenderFragment GridAggregatesFragment { get; set; }

    [Parameter]
    public string CardHeaderTitle { get; set; }

    [Parameter]
    public bool ShowAddButton { get; set; } = true;

    [Parameter]
    public bool ShowAddSelectedButton { get; set; } = false;

    [Parameter]
    public bool ShowDynamicFilters { get; set; } = true;

    [Parameter]
    public bool ShowGridActionsBar { get; set; } = true;

    [Parameter]
    public GridSelectionMode GridSelectionMode { get; set; }

    public override TelerikGrid<TItemDto> Grid { get; set; }
    private bool IsFiltersSidebarVisible { get; set; }
    [Parameter]
    public IEnumerable<TItemDto> SelectedItems { get; set; } = new List<TItemDto>();

    [Parameter]
    public EventCallback<IEnumerable<TItemDto>> SelectedItemsChanged { get; set; }
     
    [Parameter]
    public EventCallback<IEnumerable<TItemDto>> OnAddSelectedClicked { get; set; }

    /// <summary>
    /// The query parameters are read here so that LoadSubset can later match them against
    /// FilterCriteria. The first StateHasChanged renders the loading state before the awaited
    /// calls.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;
        StateHasChanged();

        QueryStringParameters = NavigationManager.GetQueryParameters();

        await GetMenuItems();

        await GetDynamicFilters();

        IsLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// Menu entries are built as enabled only when at least one item is selected; a null or empty
    /// SelectedItems gives false.
    /// </summary>
    public async Task GetMenuItems()
    {
        bool isEnabled = SelectedItems?.Any() ?? false;

        LeitourgiesMenu = HttpService.GetLeitourgiesMenu(isEnabled);
        EktyposeisMenu = HttpService.GetEktyposeisMenu(isEnabled);
    }

    public override async Task LoadSubset()
    {
        IsLoading = true;
        StateHasChanged();

        // The selection is emptied and the parent told before the menus are rebuilt, so the menus
        // are built with nothing selected while the grid reloads.
        SelectedItems = new List<TItemDto>();
        await SelectedItemsChanged.InvokeAsync(SelectedItems);
        await GetMenuItems();

        // Predefined criteria go in before query-string values. Both paths skip a name already
        // present, so a predefined filter wins over a query parameter of the same name.
        await InitFiltersFromPreDefinedFilterCritiria();
        InitFiltersFromQueryStringParameteres();

        SubsetRequest.Length = SubsetRequest?.Length ?? PageSize;

        var subset = await HttpService.PagedAndSorted(SubsetRequest);
        // A null response leaves the previous Subset in the grid.
        if (subset is not null)
        {
            Subset = subset;
        }

        IsLoading = false;
        StateHasChanged();
    }

    private async Task InitFiltersFromPreDefinedFilterCritiria()
    {
        if (PreDefinedFilterCriteria is not null && PreDefinedFilterCriteria.Any())
        {
            // Matching below needs FilterCriteria, so it is loaded here if it is still empty.
            if (FilterCriteria is null || !FilterCriteria.Any())
            {
                await GetDynamicFilters();
            }

            foreach (var filter in PreDefinedFilterCriteria)
            {
                // Find the matching filter by name (case insensitive)
                FilterCriteriaDto filterFound = FilterCriteria.FirstOrDefault(x => x.Name.ToLower() == filter.Name.ToLower());

                if (filterFound is not null)
                {
                    // The matched filter is hidden from the UI but is still applied through
                    // SubsetRequest.
                    filterFound.IsHiddenFromUI = true;

                    // Convert the dto to a property filter object that we can use later for filtering
                    PropertyFilter dtoBasic = filter.ToPropertyFilter();

                    // A criterion that converts to null stays hidden but adds no filter.
                    if (dtoBasic is not null)
                    {
                        SetFilterToSubsetIfNotExist(dtoBasic);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only keys naming a dynamic filter are used. For example, a query of status=open adds a
    /// filter with PropertyName "status" and value "open" only if FilterCriteria has "Status" and
    /// no filter for that name exists yet.
    /// </summary>
    private void InitFiltersFromQueryStringParameteres()
    {
        foreach (var param in QueryStringParameters)
        {
            // Check if parameter has a corresponding dynamic filter
            FilterCriteriaDto filterFound =
                FilterCriteria.FirstOrDefault(x => x.Name.ToLower() == param.Key.ToLower());

            if (filterFound is not null) // The parameter correcponds to a valid filter, so continue
            {
                //Check if filtering has already been handled
                if (!SubsetRequest.Filters.Any(x => x.PropertyName.ToLower() == param.Key.ToLower()))
                {
                    PropertyFilter propertyFilter = new(param.Key, param.Value);

                    SubsetRequest.Filters.Add(propertyFilter);
                }
            }
        }
    }

    /// <summary>
    /// Names are compared case-insensitively, so the first filter added for a property is kept.
    /// </summary>
    private void SetFilterToSubsetIfNotExist(PropertyFilter propertyFilterParam)
    {
        if (!SubsetRequest.Filters.Any(x => x.PropertyName.ToLower() == propertyFilterParam.PropertyName.ToLower()))
        {
            SubsetRequest.Filters.Add(propertyFilterParam);
        }
    }

    protected async Task OnSelectedChanged(IEnumerable<TItemDto> selected)
    {
        SelectedItems = new List<TItemDto>(selected);
        SelectedItems = selected;
        // The parent is told of the new selection, and then the menus are rebuilt for it.
        await SelectedItemsChanged.InvokeAsync(SelectedItems);
        await GetMenuItems();
    }

    private async Task InvokeOpenCreateModal(bool input)
    {
        await OpenCreateModal.Invoke(input);
    }

    private async Task InvokeOnLeitourgiesMenuItemClicked(MenuItem item)
    {
        // With no callback set, the click completes without any action.
        await (OnLeitourgiesMenuItemClicked?.Invoke(item) ?? Task.CompletedTask);
    }

    private async Task InvokeOnEktyposeisMenuItemClicked(MenuItem item)
    {
        await (OnEktyposeisMenuItemClicked?.Invoke(item) ?? Task.CompletedTask);
    }

    private async Task InvokeOnAddSelectedClicked()
    {
        // The parent receives the current selection as it stands.
        await OnAddSelectedClicked.InvokeAsync(SelectedItems);
    }
}
