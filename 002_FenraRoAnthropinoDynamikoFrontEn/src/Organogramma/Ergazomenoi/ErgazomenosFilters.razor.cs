/*
 * Holds the state of a filter panel. It takes a subset request and optional preselected organogram
 * filters from its parent, loads the Fyla options from the pairs service, and reports edits back
 * through event callbacks. Single edits go out through FilterChanged unless the setup flag is set.
 * Clearing empties the request's filter list and sends the empty array through FiltersChanged.
 * Turning the setup flag off raises OrganogrammaFiltersSetupCompleted.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Newtonsoft.Json;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi
{
    [Authorize]
    [Layout(typeof(Shared.MainLayout))]
    [Authorize]
    public partial class ErgazomenosFilters
    {
        [Parameter]
        public SubsetRequest SubsetRequest { get; set; }

        [Parameter]
        public OrganogrammaFiltersDto SelectedOrganogrammaFilters { get; set; }


        [Parameter]
        public EventCallback<PropertyFilter> FilterChanged { get; set; }
        [Parameter]
        public EventCallback<PropertyFilter[]> FiltersChanged { get; set; }
        [Parameter]
        public EventCallback OrganogrammaFiltersSetupCompleted { get; set; }

        [Parameter]
        public List<PropertyFilter> DefaultAndLockedFilterList { get; set; }
        [Parameter]
        public bool SelectAdditionalFiltersByDefault { get; set; }
        [Parameter]
        public bool ShowReportsAndActions { get; set; } = true;

        [Inject]
        public PairsHttpService PairsHttpService { get; set; }

        /// <summary>
        /// Fixed two-entry boolean dropdown source, with true listed first.
        /// </summary>
        public List<Pair<bool, string>> DummyDropdown { get; set; } = new()
        {
            new Pair<bool, string>(true,"Ναι"),
            new Pair<bool, string>(false,"Όχι"),
        };

        public List<Pair<int, string>> Fyla { get; set; }


        public ActionMenuItem SelectedActionItem { get; set; }

        public bool IsLoading { get; set; }

        public Dictionary<string, object> FormValues { get; set; } = new();
        /// <summary>
        /// Starts as an empty instance. OnInitializedAsync replaces it with
        /// SelectedOrganogrammaFilters when the parent passes one, and ClearFilters resets it to a
        /// new instance.
        /// </summary>
        public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new();
        bool _isSettingUpOrganogrammaFilters;
        public bool IsSettingUpOrganogrammaFilters
        {
            get => _isSettingUpOrganogrammaFilters;
            // Raises OrganogrammaFiltersSetupCompleted only when the flag turns from true to
            // false; setting false again does not raise it again. It is queued through InvokeAsync
            // rather than awaited, so the setter stays synchronous.
            set
            {
                if (_isSettingUpOrganogrammaFilters && !value)
                {
                    InvokeAsync(async () =>
                    {
                        await OrganogrammaFiltersSetupCompleted.InvokeAsync();
                    });
                }
                _isSettingUpOrganogrammaFilters = value;
            }
        }


        protected override async Task OnInitializedAsync()
        {
            if (SelectedOrganogrammaFilters != null)
                OrganogrammaFilters = SelectedOrganogrammaFilters;
            // Every load in the list runs concurrently. Fyla stays null until the "Fylo" pairs
            // request completes.
            await Task.WhenAll(new List<Task>()
            {
                LoadList((lst) => Fyla = lst, PairsHttpService.GetEnumPairs("Fylo")),
            });
        }

        /// <summary>
        /// Awaits the fetch, then hands the result to the callback. If the task faults, the
        /// exception propagates and the callback is not called.
        /// </summary>
        private async Task LoadList<TListType>(Action<List<TListType>> onloaded, Task<List<TListType>> loadMethod)
            => onloaded.Invoke(await loadMethod);

        private void FillFiltersSubsets()
        {
        }

        private async Task ClearFilters()
        {
            // The request's list is replaced before the callback fires, so the parent always
            // receives an empty array. SubsetRequest must be non-null here.
            SubsetRequest.Filters = new();
            OrganogrammaFilters = new();
            await FiltersChanged.InvokeAsync(SubsetRequest.Filters.ToArray());
        }

        public async Task OnFilterChangedAsync(object value, string propName)
        {
            // Suppressed while the setup flag is set. Otherwise the value is sent as text: a false
            // selection arrives as "False", and a null value gives a filter with a null value.
            if (!IsSettingUpOrganogrammaFilters)
            {
                await FilterChanged.InvokeAsync(new PropertyFilter(propName, value?.ToString()));

            }
        }
    }
}
