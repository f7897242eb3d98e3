/*
 * A base Blazor component for paged, sorted and filtered lists shown in a Telerik grid, with the
 * actual fetch left to subclasses through LoadSubset. On first render it restores any stored
 * filter state, builds a starting grid state and calls RefreshThroughState, which pushes state
 * into the grid so that it issues a read. ReadItems turns the page and sort of a read into the
 * shared SubsetRequest and runs _DoLoadSubset, which calls LoadSubset and then LoadSubsetCompleted
 * to copy Subset.Data into GridObservableData. Paging, filter and sort handlers all change that
 * same SubsetRequest before refreshing. A one-time setup subscribes to navigation so that leaving
 * the page writes the request to AppFiltersStateStore, and Dispose removes that subscription.
 */
using System.Collections.ObjectModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Models;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.DataModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Telerik.Blazor.Components;
using Telerik.DataSource;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared;

public abstract class BaseList<T> : ComponentBase, IHasSubsetHandler, IDisposable
{
    #region Fields

    /// <summary>
    /// Set only during the first render; ReadItems ignores reads until then, and
    /// OnParametersSetAsync only forces a reload once it is true.
    /// </summary>
    private bool _componentInitialized;

    /// <summary>
    /// Guards _SetInitialValues so that it runs once, which keeps the navigation handler from being
    /// attached twice and initial filters and sorts from being added again.
    /// </summary>
    private bool _initialValuesSet;

    #endregion

    #region Parameters

    [CascadingParameter]
    public FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components.AppFiltersStateStore? AppFiltersStateStore { get; set; }

    [Parameter]
    public SubsetRequest? SubsetRequest { get; set; }

    [Parameter]
    public Subset<T>? Subset { get; set; }

    [Parameter]
    public virtual bool ForceLoadDataAfterInitialized { get; set; } = false;

    [Parameter]
    public string? ListUniqueId { get; set; }

    /// <summary>
    /// Key for AppFiltersStateStore. It is ListUniqueId only when that is set and the runtime type
    /// name starts with "EgDataTable", so two such tables with different ids keep separate states;
    /// otherwise it is the runtime type name.
    /// </summary>
    private string _inheritingClassName => !string.IsNullOrWhiteSpace(ListUniqueId) && GetType().Name.StartsWith("EgDataTable") ? ListUniqueId! : GetType().Name;

    [Parameter]
    public IEnumerable<T>? SelectedItems
    {
        get => _selectedItems;
        set
        {
            // Old and new values are compared by their JSON form, so a new but equal collection
            // from the parent leaves the existing reference in place; two nulls also compare
            // equal.
            var oldSelectedItems = JsonConvert.SerializeObject(_selectedItems);
            var newSelectedItems = JsonConvert.SerializeObject(value);
            if (newSelectedItems == oldSelectedItems) return;

            _selectedItems = value;
        }
    }

    [Parameter]
    public EventCallback<IEnumerable<T>?> SelectedItemsChanged { get; set; }

    [Parameter]
    public EventCallback<SubsetRequest> OnLoadCompleted { get; set; }

    [Parameter]
    public EventCallback<SubsetRequest> OnFiltersStateSetFromSaved { get; set; }

    [Inject]
    public NavigationManager NavigationManager { get; set; } = default!;

    [Inject]
    public FenraRo.AnthropinoDynamiko.FrontEnd.Services.Navigation Navigation { get; set; } = default!;

    #endregion

    #region Properties

    private IEnumerable<T>? _selectedItems = new List<T>();

    public SubsetHandler SubsetHandler { get; set; }

    public bool IsLoading { get; set; }

    public Telerik.Blazor.Components.TelerikGrid<T>? Grid { get; set; }

    public List<int?> PageSizes = new List<int?> { 10, 25, 50, 100, 500 };

    /// <summary>
    /// Every Value is parsed with int.Parse elsewhere, so each must be an integer string, and
    /// _ChangeSelectionOnAvailablePageSizes expects one entry to be selected when it moves the
    /// selection.
    /// </summary>
    public List<EgMultiToggleButtonEventArgs> AvailablePageSizes { get; set; } = new List<EgMultiToggleButtonEventArgs>
    {
        new EgMultiToggleButtonEventArgs
        {
            Value = "10",
            IsSelected = true
        },
        new EgMultiToggleButtonEventArgs
        {
            Value = "25",
            IsSelected = false
        },
        new EgMultiToggleButtonEventArgs
        {
            Value = "50",
            IsSelected = false
        },
        new EgMultiToggleButtonEventArgs
        {
            Value = "100",
            IsSelected = false
        },
        new EgMultiToggleButtonEventArgs
        {
            Value = "500",
            IsSelected = false
        },
        new EgMultiToggleButtonEventArgs
        {
            Value = "1000",
            IsSelected = false
        },
        new EgMultiToggleButtonEventArgs
        {
            Value = "2000",
            IsSelected = false
        }
    };

    [Parameter]
    public int SelectedPageSize { get; set; } = 10;

    public bool AutoFitFlag { get; set; } = false; //已設為 false，先觀察再決定要不要開啟自動調整

    public int CurrentPage { get; set; }

    /// <summary>
    /// In local mode this counts the items held in GridObservableData; in backend mode it uses the
    /// filtered total reported by the last Subset.
    /// </summary>
    public int TotalItemsCount => !GetDataFromBackend ? GridObservableData?.Count ?? 0 : Subset?.FilteredLength ?? 0;

    /// <summary>
    /// Ceiling division, e.g. 101 items at 25 per page gives (101 + 24) / 25 = 5 pages; a page size
    /// of zero or less gives 0.
    /// </summary>
    public int TotalPages => SelectedPageSize > 0 ? (TotalItemsCount + SelectedPageSize - 1) / SelectedPageSize : 0;
    [Parameter]
    public bool PaginationDisabled { get; set; } = false;

    [Parameter]
    public virtual List<PropertySort> InitialSorts { get; set; } = new List<PropertySort>();

    [Parameter]
    public virtual List<PropertyFilter> InitialFilters { get; set; } = new List<PropertyFilter>();

    [Parameter]
    public virtual ObservableCollection<T>? GridObservableData { get; set; } = new ObservableCollection<T>();

    [Parameter]
    public virtual bool GetDataFromBackend { get; set; } = true;

    [Parameter]
    public virtual List<string> RequiredFilters { get; set; } = new List<string>();

    protected bool IsRequiredFilterMissing
    {
        get
        {
            if (RequiredFilters == null || RequiredFilters.Count == 0) return false;

            // A filter counts as filled only if its value's ToString is not blank, e.g. with
            // RequiredFilters ["A"] a filter A with value "" is still missing; with no
            // SubsetRequest every required name is missing.
            IEnumerable<string> filledFilterNames = SubsetRequest?.Filters.Where(f => !string.IsNullOrWhiteSpace(f.Filter?.ToString())).Select(f => f.PropertyName)
                                                    ?? new List<string>();
            return RequiredFilters.Any(rf => !filledFilterNames.Contains(rf));
        }
    }

    [Parameter]
    public virtual bool InitialAutoLoadData { get; set; } = true;

    [Parameter]
    public virtual bool InitialTryGetStoredFiltersState { get; set; } = true;

    protected List<EgMultiToggleButtonEventArgs> VisiblePageSizes
    {
        get
        {
            var numericPageSizes = AvailablePageSizes.Select(s => int.Parse(s.Value)).OrderBy(ps => ps);
            var minPageSize = numericPageSizes.Min();
            var maxPageSize = numericPageSizes.Max();
            // Hides the page-size selector when all items fit in the smallest size, e.g. 8 items
            // against a minimum of 10 gives an empty list, while 11 items shows every size.
            return TotalItemsCount <= minPageSize ? new List<EgMultiToggleButtonEventArgs>() : AvailablePageSizes;
        }
    }

    #endregion

    #region Constructors

    public BaseList()
    {
        Subset = new Subset<T>();
        // SubsetHandler receives a callback into _DoLoadSubset, so the handler can trigger a
        // reload of this list.
        SubsetHandler = new SubsetHandler(async () =>
        {
            await this._DoLoadSubset();
        });
    }

    #endregion

    #region Lifecycle Methods

    protected override void OnInitialized()
    {
        // Creates a request sized to the current page size only when the parent did not pass one.
        if (SubsetRequest == null)
        {
            SubsetRequest = new SubsetRequest();
            SubsetRequest.Length = SelectedPageSize;
        }
    }

    private void _ChangeSelectionOnAvailablePageSizes()
    {
        // A page size with no matching toggle entry, e.g. 30, leaves the toggle selection
        // unchanged.
        var availablePageSize = AvailablePageSizes.FirstOrDefault(ps => int.Parse(ps.Value) == SelectedPageSize);
        if (availablePageSize != null)
        {
            var previousPageSize = AvailablePageSizes.FirstOrDefault(ps => ps.IsSelected);
            previousPageSize.IsSelected = false;
            availablePageSize.IsSelected = true;
        }
    }

    /// <summary>
    /// Sets the previous saved filters of the grid
    /// to the current subset request, if the user
    /// has fulfilled the conditions on the settings
    /// </summary>
    private void _TrySetStoredFiltersStateOnSubset()
    {
        var savedState = AppFiltersStateStore.GetState(_inheritingClassName);
        if (savedState == null) return;

        // The saved request is restored only when the previous URL contains one of the listed
        // routes; it is cloned with the current page size, and the callback is queued through
        // InvokeAsync without being awaited.
        if (savedState.SetComponentStateIfNavigatedFromRouteIsIn.Any(s => Navigation.IsPreviousUrlContains(s)))
        {
            SubsetRequest = savedState.SubsetRequest.Clone(SelectedPageSize);
            if (OnFiltersStateSetFromSaved.HasDelegate) InvokeAsync(async () => await OnFiltersStateSetFromSaved.InvokeAsync(SubsetRequest));
        }
    }

    private void OnNavigateFromListChanged(object? sender, LocationChangedEventArgs e)
    {
        // Runs on every navigation while subscribed, receiving the new location.
        this._SaveAppFiltersState(e.Location);
    }

    private void _SaveAppFiltersState(string? routeFrom)
    {
        // Nothing is written unless the store already holds an entry for this list's key.
        if (string.IsNullOrWhiteSpace(routeFrom)) return;

        var savedState = AppFiltersStateStore.GetState(_inheritingClassName);
        if (savedState == null) return;

        // The route match is a case-insensitive substring test against the new location. On a
        // match the current request is stored; otherwise a fresh request carrying only the page
        // size is stored, which drops the saved filters and sorts.
        if (savedState.SetSavedStateIfNavigatedFromRouteIsIn.Any(r => routeFrom.ToLower().Contains(r.ToLower())))
        {
            AppFiltersStateStore.SetState(_inheritingClassName, SubsetRequest);
        }
        else
        {
            AppFiltersStateStore.SetState(_inheritingClassName, new SubsetRequest(SelectedPageSize));
        }
    }

    protected override async Task OnParametersSetAsync()
    {
        // Keeps the page-size toggle in step with a SelectedPageSize set by the parent.
        _ChangeSelectionOnAvailablePageSizes();
        // ForceLoadDataAfterInitialized acts as a one-shot request from the parent: after one
        // reload it is reset to false.
        if (_componentInitialized && ForceLoadDataAfterInitialized)
        {
            await RefreshThroughState();
            ForceLoadDataAfterInitialized = false;
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Work is done on first render because the grid reference is only available after
        // rendering. Stored filters are restored before PrepareInitialGridState so their sorts
        // reach the grid, and the initialized flag is set before the refresh so ReadItems does not
        // ignore the read.
        if (firstRender)
        {
            if (InitialTryGetStoredFiltersState) _TrySetStoredFiltersStateOnSubset();

            var gridStartingStateForSorting = PrepareInitialGridState();
            if (gridStartingStateForSorting != null && SelectedItems?.Any() == true)
                gridStartingStateForSorting.SelectedItems = SelectedItems.ToList();

            _componentInitialized = true;

            if (InitialAutoLoadData) await RefreshThroughState(gridStartingStateForSorting);

            // The auto-fit runs at most once, and the short delay gives the grid time to render
            // its rows before column widths are measured.
            if (AutoFitFlag && _componentInitialized && Grid?.Data?.Any() == true)
            {
                AutoFitFlag = false;
                await Task.Delay(200);
                await Grid.AutoFitAllColumnsAsync();
            }
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Optional method for initializing a starting state
    /// </summary>
    protected virtual GridState<T> PrepareInitialGridState()
    {
        // In local mode a state is always returned; in backend mode one is returned only when the
        // request has sorts, otherwise null makes RefreshThroughState reapply the grid's current
        // state.
        bool stateFound = !GetDataFromBackend;
        GridState<T> gs = new();
        _SetInitialValues();

        if (SubsetRequest.Sorts?.Count > 0)
        {
            stateFound = true;
            gs.SortDescriptors = _mapPropertySortsToTelerikSorts(SubsetRequest.Sorts).ToList();
        }

        return stateFound ? gs : null;
    }

    private IEnumerable<SortDescriptor> _mapPropertySortsToTelerikSorts(IEnumerable<PropertySort> propertySorts)
    {
        return propertySorts.Select(o => new SortDescriptor()
        {
            Member = o.PropertyName,
            SortDirection = o.isDescending ? ListSortDirection.Descending : ListSortDirection.Ascending
        });
    }

    public async Task ReadItems(GridReadEventArgs args)
    {
        // Reads before the first render completes are ignored.
        if (!_componentInitialized) return;
        if (GetDataFromBackend)
        {
            this._SetInitialValues();
            // Grid pages are 1-based, e.g. page 3 at size 25 gives StartIndex 50; page 0 is
            // treated as the start.
            if (args.Request.Page == 0) SubsetRequest.StartIndex = 0;
            else SubsetRequest.StartIndex = (args.Request.Page - 1) * args.Request.PageSize;

            // Received Sort
            var orders = new List<PropertySort>();
            if (args.Request.Sorts?.Count() > 0)
            {
                foreach (SortDescriptor sort in args.Request.Sorts)
                {
                    var order = new PropertySort(sort.Member, sort.SortDirection == ListSortDirection.Descending);
                    orders.Add(order);
                }

                // Grid sorts come first, and request sorts on other properties are appended after
                // them at lower priority. If the grid sends no sorts, the request's sorts are left
                // as they are.
                if (SubsetRequest != null && SubsetRequest.Sorts.Count > 0)
                {
                    var toAddOrders = SubsetRequest.Sorts
                                                   .Where(s => orders.All(o => o.PropertyName != s.PropertyName));
                    orders.AddRange(toAddOrders);
                }

                SubsetRequest.Sorts = orders;
            }

            await this._DoLoadSubset();
            // Data comes from GridObservableData, which LoadSubsetCompleted has just refilled, and
            // Total feeds the grid's pager.
            args.Data = this.GridObservableData;
            args.Total = Subset?.FilteredLength ?? 0;
        }
        else
        {
            // In local mode no data is assigned to the read arguments.
            Console.WriteLine($"!GetDataFromBackend");
        }
    }

    public void ReloadGridData()
    {
        // Asks the grid to read its data again through its read handler.
        Grid.Rebind();
    }

    public async Task PageSizeChanged(EgMultiToggleButtonEventArgs pageSizeSelection)
    {
        // A non-numeric value is ignored; otherwise the request length is set and paging restarts
        // from the first page before refreshing.
        if (int.TryParse(pageSizeSelection.Value, out int pageSize))
        {
            if (SubsetRequest != null)
            {
                SubsetRequest.Length = pageSize;
                SubsetRequest.StartIndex = 0;
                this.CurrentPage = 0;
            }

            this.SelectedPageSize = pageSize;
            await this.RefreshThroughState();
        }
    }

    public async Task PageSizeChanged(int pageSizeSelection)
    {
        // A size of zero is ignored; any other value resets paging to the first page and reloads.
        if (pageSizeSelection != 0 && pageSizeSelection != default)
        {
            if (SubsetRequest != null)
            {
                SubsetRequest.Length = pageSizeSelection;
                SubsetRequest.StartIndex = 0;
                this.CurrentPage = 0;
            }

            this.SelectedPageSize = pageSizeSelection;
            await this.RefreshThroughState();
        }
    }


    public async Task OnFilterChanged(PropertyFilter propertyFilter)
    {
        // A filter tied to a parent property only triggers a reload when the request already has a
        // filter on that parent; SubsetHandler updates the request in either case.
        bool shouldCallBackend = string.IsNullOrEmpty(propertyFilter.ParentPropertyName) ||
                                 (!string.IsNullOrEmpty(propertyFilter.ParentPropertyName) && SubsetRequest.Filters.Any(x => x.PropertyName == propertyFilter.ParentPropertyName));
        await this.SubsetHandler.OnFilterChanged(propertyFilter, SubsetRequest);
        if (shouldCallBackend) await RefreshThroughState();
    }



    public async Task OnFiltersChanged(params PropertyFilter[] propertyFilters)
    {
        // Reloads when none of the filters has a parent, or when the request already filters on
        // any of the named parents.
        bool shouldCallBackend = propertyFilters.All(pf => string.IsNullOrEmpty(pf.ParentPropertyName)) ||
                                 (propertyFilters.Any(pf => !string.IsNullOrEmpty(pf.ParentPropertyName)) && SubsetRequest.Filters.Any(x => propertyFilters.Select(pf => pf.ParentPropertyName).Contains(x.PropertyName)));
        await this.SubsetHandler.OnFiltersChanged(SubsetRequest, propertyFilters);
        if (shouldCallBackend) await RefreshThroughState();
    }

    /// <summary>
    /// Sets a special filtering for a dateRange, not already supported by the backend
    /// </summary>
    /// <param name="nameOfFilter">Name of the property on the backend</param>
    /// <param name="apoImerominia">From DateTime</param>
    /// <param name="eosImerominia">To DateTime</param>
    /// <returns></returns>
    public async Task SetDateRangeFilter(string nameOfFilter, DateTime? apoImerominia, DateTime? eosImerominia)
    {
        // The two dates are encoded by FilterHelper into a single value and applied as an ordinary
        // filter.
        string dateRangefilter = FilterHelper.CreateDateRangeFilterValue(apoImerominia, eosImerominia);


        await this.OnFilterChanged(new PropertyFilter(nameOfFilter, dateRangefilter));
    }

    /// <summary>
    /// Tries to bind the grid and call the backend with the current grid state
    /// </summary>
    /// <param name="initialGridState">Optional state to apply to the grid instead of its current one</param>
    /// <returns></returns>
    public async Task RefreshThroughState(GridState<T>? initialGridState = null)
    {
        // Setting state on a grid with a read handler makes it read; with no initial state, the
        // current state is reapplied just to trigger that read. Without a grid, ReadItems is
        // called directly with page 1 and a size of 99999; a grid without a read handler gets no
        // refresh.
        if (Grid != null && Grid.OnRead.HasDelegate)
        {
            if (initialGridState != null)
            {
                await Grid.SetStateAsync(initialGridState);
            }
            else await Grid.SetStateAsync(Grid.GetState());
        }
        else if (Grid == null)
        {
            await ReadItems(new GridReadEventArgs() { Request = new DataSourceRequest() { Page = 1, PageSize = 99999 } });
        }
    }

    /// <summary>
    /// Sets the sorting on the grid if it's parametrized
    /// </summary>
    /// <param name="sortsToSet"></param>
    public async void SetSortsOnGrid(List<PropertySort> sortsToSet)
    {
        // Being async void, callers cannot await the state change or observe its exceptions
        // through a task.
        var gridState = Grid.GetState();
        gridState.SortDescriptors = _mapPropertySortsToTelerikSorts(sortsToSet).ToList();
        await Grid.SetStateAsync(gridState);
    }

    private void _SetInitialValues()
    {
        // One-time setup shared by PrepareInitialGridState, ReadItems and _DoLoadSubset, whichever
        // runs first.
        if (_initialValuesSet) return;

        // A page size of 0 is taken from the selected toggle entry, e.g. "10" becomes 10.
        if (SelectedPageSize == default) SelectedPageSize = int.Parse(AvailablePageSizes.FirstOrDefault(ps => ps.IsSelected)?.Value);

        // Removed again in Dispose.
        NavigationManager.LocationChanged += OnNavigateFromListChanged;

        IsLoading = GetDataFromBackend; //Only indicate the user something's going on whenever we're actually "about to contact the backend"

        if (SubsetRequest == null) SubsetRequest = new SubsetRequest() { Length = SelectedPageSize };

        if (InitialFilters == null) InitialFilters = new List<PropertyFilter>();
        if (InitialSorts == null) InitialSorts = new List<PropertySort>();

        // The request's length wins over SelectedPageSize, e.g. a restored request of length 50
        // switches the page size and toggle to 50; a null length keeps the current size.
        if (SelectedPageSize != SubsetRequest.Length) SelectedPageSize = SubsetRequest.Length ?? SelectedPageSize;
        _ChangeSelectionOnAvailablePageSizes();

        // Initial filters and sorts are added on top of any restored request, so the initial sorts
        // follow the sorts it already holds.
        foreach (var filter in InitialFilters) SubsetRequest.SetFilter(filter.PropertyName, filter.Filter?.ToString());
        foreach (var sort in InitialSorts) SubsetRequest.Sorts.Add(new PropertySort(sort.PropertyName, sort.isDescending));

        _initialValuesSet = true;
    }

    private async Task _DoLoadSubset()
    {
        IsLoading = true;
        this._SetInitialValues();

        // In local mode no fetch happens and the loading flag is cleared at once.
        if (!GetDataFromBackend)
        {
            IsLoading = false;
            return;
        }

        Console.WriteLine($"_DoLoadSubset {SubsetRequest.Length} __ {SelectedPageSize}");

        // A length of zero or less falls back to the page size, so a fetch is never asked for an
        // empty page.
        if (SubsetRequest.Length <= 0) SubsetRequest.Length = SelectedPageSize;
        if (!IsRequiredFilterMissing)
        {
            SubsetRequest.RemoveInvalidFilters();
            SubsetRequest.RemoveInvalidSorts();
            await this.LoadSubset();
        }
        else
        {
            // With a required filter missing, no fetch is made; the subset is emptied so the grid
            // shows zero rows and a zero total.
            if (Subset != null)
            {
                Subset.Data = new T[] { };
                Subset.TotalLength = Subset.FilteredLength = 0;
            }
        }

        // Runs on both backend paths, so the grid data and the completion callback follow even an
        // emptied result.
        this.LoadSubsetCompleted();
        IsLoading = false;
    }

    /// <summary>
    /// Subclasses fill Subset from the current SubsetRequest; _DoLoadSubset calls this only when no
    /// required filter is missing.
    /// </summary>
    public abstract Task LoadSubset();

    public virtual void LoadSubsetCompleted()
    {
        // A new collection is built from the data; when Subset.Data is null the previous grid data
        // stays.
        if (Subset?.Data != null)
        {
            GridObservableData = new ObservableCollection<T>(Subset.Data);
        }

        // The completion callback is queued without being awaited, so it may run after this method
        // has returned.
        if (OnLoadCompleted.HasDelegate) InvokeAsync(async () => await OnLoadCompleted.InvokeAsync(SubsetRequest));
        IsLoading = false;
        StateHasChanged();
    }

    #endregion

    public void Dispose()
    {
        // Detaches the navigation handler attached in _SetInitialValues so that a disposed list no
        // longer saves state.
        NavigationManager.LocationChanged -= OnNavigateFromListChanged;
    }
}
