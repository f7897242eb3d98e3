/*
 * Abstract base for Blazor list pages that feed a Telerik grid through a shared SubsetRequest. The
 * grid's read event turns paging and sorting into that request, the derived LoadSubset fills
 * Subset from it, and the grid gets back the rows and the filtered count. Filter and page-size
 * handlers change the request and reset the grid to page 1, which makes the grid read again.
 * Per-view user settings (grid layout and selected filter names) are fetched once, cached in a
 * private list, and saved back as JSON keyed by ViewId and setting type. Dynamic filter criteria
 * are marked selected from saved preferences, the query string and predefined criteria, and get
 * their lookup data maps from DynamicFiltersHttpSevice.
 */
using FenraRo.Core.Models.Common;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Options.View_Settings;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.FrontEnd.Services.Http;
using FluentValidation.Results;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;
using System.Net.Http.Json;
using FenraRo.Finance.Core.Abstractions;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Logging;
using Telerik.Blazor.Components;
using Telerik.DataSource;

namespace FenraRo.Finance.FrontEnd.Pages
{
    /// <summary>
    /// Derived pages must implement LoadSubset so that it fills Subset from SubsetRequest, and must
    /// bind Grid before any handler here runs, since each handler calls Grid.GetState directly.
    /// </summary>
    public abstract class BaseList<T> : ComponentBase
    {

        [Parameter]
        public IHttpListService<T> HttpService { get; set; } = default!;

        [Inject] public IJSRuntime JSRuntime { get; set; } = default!;

        [Inject] public ILogger<BaseList<T>> logger { get; set; } = default!;
        [Inject] public UserViewSettingsApiService UserViewSettingsApiService { get; set; } = default!;
        [Inject] public NavigationManager NavigationManager { get; set; } = default!;
        [Inject] public CrudHttpClient  CrudHttpClient { get; set; } = default!;
        [Inject] public  DynamicFiltersHttpSevice DynamicFiltersHttpSevice { get; set; } = default!;

        /// <summary>
        /// Its keys are sent to DynamicFilters and then matched case-insensitively to preselect and
        /// lock filters, so it must be assigned before GetDynamicFilters runs, because that method
        /// reads Keys without a null check.
        /// </summary>
        public Dictionary<string, string> QueryStringParameters { get; set; } = default!;
        public PropertyFilter[] Filters { get; set; } = default!;
        /// <summary>
        /// Stays null until GetColumnOrderings completes, and IsColumnOrderable calls Contains on
        /// it without a null check.
        /// </summary>
        public ICollection<string>? ColumnOrderings { get; set; } = default!;
        public bool IsCreateModalOpen { get; set; }
        public long? SelectedItemId { get; set; } = null;
        public bool IsLoading { get; set; } = false;
        public virtual SubsetRequest SubsetRequest { get; set; }
        public virtual Subset<T> Subset { get; set; }
        public virtual TelerikGrid<T> Grid { get; set; }


        /// <summary>
        /// Ορίζει τα αποθηκευμένα settings που έχει αποθηκευσει ο χρηστης αυτομάτα στην εφαρμογή
        /// του TelerikGrid &lt; Column &gt;
        /// </summary>
        public ViewSetingsDto ViewSettings { get; set; } = default!;

        public GridSettingsDto GridSettings { get; set; } = default!;

        [Parameter]
        public bool SaveGridStateValue { get; set; } = true;


        [Parameter]
        public List<FilterCriteriaDto> PreDefinedFilterCriteria { get; set; } = new List<FilterCriteriaDto>();

        /// <summary>
        /// GetDynamicFilters replaces this list, and the selection and preference methods then
        /// change its entries in place.
        /// </summary>
        public List<FilterCriteriaDto> FilterCriteria = new List<FilterCriteriaDto>();

        [Parameter] public string GridId { get; set; } = "";
        [Parameter] public string ViewId { get; set; } = "";
        [Parameter] public int PageSize { get; set; } = 10;
        /// <summary>
        /// The first entry sets the initial request Length in the constructor. The PageSize
        /// parameter reaches the request only through OnPageSizeChanged.
        /// </summary>
        protected List<int?> PageSizes = new List<int?>() { 10, 25, 50, 100 };

        protected bool IsRequiredFilterMissing = false;
        /// <summary>
        /// Holds property names that must all appear among the request filters. OnFiltersChanged
        /// sets IsRequiredFilterMissing whenever any of these names is absent.
        /// </summary>
        protected List<string> RequiredFilters = new List<string>();

        protected BaseList()
        {
            // The first page starts at index 0 with Length 10, taken from PageSizes[0]; the null
            // fallback of 0 applies only if that first entry is null.
            SubsetRequest = new SubsetRequest
            {
                StartIndex = 0,
                Length = PageSizes[0] ?? 0,
                Filters = new List<PropertyFilter>(),
                Sorts = new List<PropertySort>()
            };
           
            Subset = new Subset<T>();
        }

        public abstract Task LoadSubset();

        protected async Task OnFiltersChanged(params PropertyFilter[] propertyFilters)
        {
            // The state is read before the filters change, so that the same state can be applied
            // again with Page reset to 1.
            GridState<T> state = Grid.GetState(); // Get Grid State
            SubsetRequest.Filters = propertyFilters.ToList();
            // For example, if RequiredFilters is ["Year"] and the only filter is for "Status", no
            // filter has PropertyName "Year", so the flag becomes true.
            IsRequiredFilterMissing =
                RequiredFilters.Any(rf => !SubsetRequest.Filters.Any(f => f.PropertyName == rf));

            if (!IsRequiredFilterMissing)
            {
                state.Page = 1;

                await Grid.SetStateAsync(state); // Set Grid State
            }
            else
            {
                // When a required filter is missing, Subset is emptied and all its counts are
                // zeroed, so the grid shows no rows. Both branches still reset the grid to page 1.
                Subset.Data = Array.Empty<T>();
                Subset.TotalLength = 0;
                Subset.FilteredLength = 0;

                state.Page = 1;

                await Grid.SetStateAsync(state); // Set Grid State
            }
        }

        protected async Task OnFiltersCleared()
        {
            GridState<T> state = Grid.GetState(); // Get Grid State
            SubsetRequest.Filters = new List<PropertyFilter>();
            state.Page = 1;
            await Grid.SetStateAsync(state); // Set Grid State
        }

        protected async Task OnPageSizeChanged()
        {
            GridState<T> state = Grid.GetState(); // Get Grid State
            // The new size is copied into the request here; ReadItems later computes StartIndex
            // from the grid's own page size.
            SubsetRequest.Length = PageSize;
            state.Page = 1;
            await Grid.SetStateAsync(state); // Set Grid State
        }

        protected async Task ReadItems(GridReadEventArgs args)
        {
            DataSourceRequest? dataSourceRequest = args.Request;
            // Grid pages start at 1. For example, page 3 with a page size of 25 gives StartIndex
            // (3 - 1) * 25 = 50.
            SubsetRequest.StartIndex = (args.Request.Page - 1) * args.Request.PageSize;
          
            // Only the blank-value filters already in SubsetRequest are dropped here. The grid's
            // own filter descriptors are passed in but are not read by HandleFilters.
            HandleFilters(dataSourceRequest.Filters);


            // Each grid sort becomes a PropertySort whose flag is true only for a Descending
            // direction.
            SubsetRequest.Sorts = args.Request.Sorts.Select(s => new PropertySort(s.Member, s.SortDirection == ListSortDirection.Descending)).ToList();
            await LoadSubset();
            args.Data = Subset.Data.ToList();
            // The pager uses FilteredLength, the count after filtering, as its total.
            args.Total = Subset.FilteredLength;

        }
        protected void HandleFilters(IList<IFilterDescriptor> DataSourceFilters)
        {
            var SortedFilters = new List<PropertyFilter>();

            // For example, filters with the values "A", "" and " " reduce to the one with "A". An
            // empty list is left as it is.
            if (SubsetRequest.Filters.Any())
            {
                foreach (var Filter in SubsetRequest.Filters)
                {
                    if (!string.IsNullOrWhiteSpace(Filter.Filter))
                    {
                        SortedFilters.Add(Filter);
                    }
                }

                SubsetRequest.Filters = SortedFilters;
            }
        }

        protected async Task OnSelectedFiltersChanged()
        {
            // Nothing is fetched or saved unless at least one criterion is selected.
            if (FilterCriteria.Any(x => x.IsSelected))
            {
                // Criteria with a null or empty DataMap are sent to fetch their data sets, whether
                // selected or not. Criteria that already have a map are skipped.
                var filterCriterias = FilterCriteria.Except(FilterCriteria.Where(x => x.DataMap is not null && x.DataMap.Count > 0)).ToList();
                if(filterCriterias.Any())
                {
                    filterCriterias = (await DynamicFiltersHttpSevice.GetDynamicFiltersDataSets(filterCriterias)).ToList();
                    // Fetched maps are matched by exact Name and written onto the existing
                    // FilterCriteria objects, not onto replacement objects.
                    foreach (var filterCriteria in FilterCriteria)
                    {
                        if(filterCriterias.Any(x => x.Name == filterCriteria.Name))
                        {
                            filterCriteria.DataMap = filterCriterias.First(x => x.Name == filterCriteria.Name).DataMap;
                        }
                    }
                }
                // Saves the visible selected filter names each time the selection changes.
                await SaveFilterSettings();
                StateHasChanged();
            }
        }

        protected async Task GetColumnOrderings()
        {

            var orderings = await HttpService.GetColumnOrderings();
            ColumnOrderings = orderings.ToList();
            StateHasChanged();
        }

        protected bool IsColumnOrderable(string columnName) => ColumnOrderings.Contains(columnName);


        protected async Task GetDynamicFilters()
        {
            // Order matters: fetch the criteria, apply saved preferences, load data maps and save,
            // then apply the query-string and predefined values. Those last values are applied
            // after the save, so this call does not store them.
            var filterCriterias = await HttpService.DynamicFilters(QueryStringParameters.Keys.ToList());
            FilterCriteria = filterCriterias.ToList();
            await FilterUserPreferences();
            await OnSelectedFiltersChanged();
            foreach (var param in QueryStringParameters)
            {
                // Names are matched after ToLower, so the key "year" matches a filter named
                // "Year". Unknown keys are ignored.
                var filter = FilterCriteria.FirstOrDefault(x => x.Name.ToLower() == param.Key.ToLower());
                if (filter is not null)
                {
                    // Hidden filters take the value but stay unselected. Every matched filter is
                    // marked disabled.
                    filter.IsSelected = !filter.IsHiddenFromUI;
                    filter.Value = param.Value;
                    filter.IsDisabled = true;
                }
            }
            // This loop runs after the query-string loop, so a predefined value overwrites a
            // query-string value for the same name.
            foreach (var filter in PreDefinedFilterCriteria)
            {
                var currentFilter = FilterCriteria.FirstOrDefault(x => x.Name.ToLower() == filter.Name.ToLower());
                if (currentFilter is not null)
                {
                    currentFilter.IsSelected = !currentFilter.IsHiddenFromUI;
                    currentFilter.Value = filter.Value;
                    currentFilter.IsDisabled = true;
                }
            }
            StateHasChanged();
        }

        protected void FiltersChanged(PropertyFilter[] filters)
        {
            Filters = filters;
            StateHasChanged();
        }

        /// <summary>
        /// Stays null until a response comes back with status Ok and a non-null Entry, so a failed
        /// fetch is retried on the next call.
        /// </summary>
        private List<FrontEndUserViewSettingsDto> _frontEndUserViewSettingsDto { get; set; }

        /// <summary> Get Ui Grid State if exists from database... </summary>
        private async Task GetFrontEndViewSettings()
        {
            if (!SaveGridStateValue)
                return;

            if (_frontEndUserViewSettingsDto == null)
            {
                var response = await UserViewSettingsApiService.GetViewSettings(ViewId);
                if (response != null && response.StatusCode == MethodStatusCode.Ok && response.Entry != null)
                {
                    _frontEndUserViewSettingsDto = response.Entry;
                }
            }
        }

        // Grid Methods / State / Events / Binds
        public async Task OnGridStateInit(GridStateEventArgs<T> args)
        {
            if (!SaveGridStateValue)
                return;

            // The saved grid state is restored, but its sort descriptors are dropped and the page
            // is forced to 1.
            args.GridState = await GetAndSetGridState();
            args.GridState.SortDescriptors = new List<SortDescriptor>();
            args.GridState.Page = 1;
        }

        public async Task OnGridStateChange(GridStateEventArgs<T> args)
        {
            if (!SaveGridStateValue)
                return;

            // Without a ViewId there is no key to save under, so nothing is stored.
            if (string.IsNullOrWhiteSpace(ViewId))
                return;

            await SaveGridState();
        }

        public async Task SaveGridState()
        {
            if (!SaveGridStateValue)
                return;

            if (string.IsNullOrWhiteSpace(ViewId))
                return;

            var gridState = Grid.GetState();
            var dto = new FrontEndUserViewSettingsDto()
            {
                ViewId = this.ViewId,
                ViewSettingType = FrontEndViewSettingType.GridSettings,
                SettingsJson = JsonConvert.SerializeObject(gridState)
            };

            await UserViewSettingsApiService.SaveViewSettings(dto);
        }

        public async Task<GridState<T>> GetAndSetGridState()
        {
            // The cache is filled only once, so later calls return the settings fetched on the
            // first load, not states saved since then.
            await GetFrontEndViewSettings();
            if (_frontEndUserViewSettingsDto == null)
                return new GridState<T>();

            var config = _frontEndUserViewSettingsDto.FirstOrDefault(x => x.ViewSettingType == FrontEndViewSettingType.GridSettings);
            // Only the first GridSettings entry is used. When there is no cache or no such entry,
            // an empty GridState is returned instead.
            if (config != null)
                return JsonConvert.DeserializeObject<GridState<T>>(config.SettingsJson);

            return new GridState<T>();
        }

        public async Task ClearGridSettings()
        {
            // Overwrites the saved grid settings with a serialized empty GridSettingsDto. Unlike
            // SaveGridState, it does not check SaveGridStateValue or ViewId. The forced reload
            // afterwards rebuilds the page, so it initialises from the reset settings.
            var dto = new FrontEndUserViewSettingsDto()
            {
                ViewId = ViewId,
                SettingsJson = JsonConvert.SerializeObject(new GridSettingsDto()),
                ViewSettingType = FrontEndViewSettingType.GridSettings
            };

            await UserViewSettingsApiService.SaveViewSettings(dto);

            // refresh
            NavigationManager.NavigateTo(NavigationManager.Uri, forceLoad: true); // Navigates to the same URI

        }

        /// <summary>
        /// Call this after FilterCriteria is populated. It only sets IsSelected to true, using an
        /// exact name match, and never clears an existing selection.
        /// </summary>
        public async Task FilterUserPreferences()
        {
            await GetFrontEndViewSettings();
            if (_frontEndUserViewSettingsDto == null)
                return;
            var config = _frontEndUserViewSettingsDto.FirstOrDefault(x => x.ViewSettingType == FrontEndViewSettingType.FilterSettings);
            if (config != null)
            {
                var filterPreferences = JsonConvert.DeserializeObject<List<string>>(config.SettingsJson);
                foreach (var filter in filterPreferences)
                {
                    if (FilterCriteria.Any(x => x.Name == filter))
                    {
                        FilterCriteria.First(x => x.Name == filter).IsSelected = true;
                    }
                }
            }
        }

        public async Task SaveFilterSettings()
        {
            if (string.IsNullOrWhiteSpace(ViewId))
                return;

            var dto = new FrontEndUserViewSettingsDto()
            {
                ViewId = this.ViewId,
                ViewSettingType = FrontEndViewSettingType.FilterSettings
            };
            // Hidden and unselected criteria are left out, and the result is stored as a JSON
            // array of names.
            var filters = FilterCriteria.Where(x => !x.IsHiddenFromUI && x.IsSelected).Select(x => x.Name).ToList();
            dto.SettingsJson = JsonConvert.SerializeObject(filters);

            await UserViewSettingsApiService.SaveViewSettings(dto);
        }
    }
}
