/*
 * Routed, authorized Blazor page that restores the saved "AdeiologioList" filter state and builds
 * OrganogrammaFilters from its filter entries. It then loads enum pairs and the visible view
 * modes, and reselects the mode stored in that state. Filter changes are forwarded to the child
 * AdeiologioListComp. Choosing a view mode, by tab index or directly, rewrites the shared
 * SubsetRequest's filters and page length, saves the mode back to the store and pushes the merged
 * sorts to the grid.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio
{
    [Authorize]
    [Route("/Adeiologio")]
    [Layout(typeof(LayoutChooser))]
    public partial class Adeiologio
    {
        /// <summary>
        /// Child list component reference; while it is null, filter forwarding and the sort push to
        /// the grid do nothing.
        /// </summary>
        AdeiologioList AdeiologioListComp;

        [CascadingParameter]
        public AppFiltersStateStore AppFiltersStateStore { get; set; }

        [Inject]
        PairsProsopikoHttpService _pairsHttpService { get; set; }

        [Inject]
        AitisiAdeiasHttpService _aitisiAdeiasHttpService { get; set; }

        [Inject]
        IProsopikoAppStateService _appStateService { get; set; }

        [Inject]
        IToaster _toaster { get; set; }

        [Inject]
        NavigationManager _navManager { get; set; }

        [Parameter]
        public EventCallback<string> OnViewModeSelected { get; set; }

        public OrganogrammaFiltersDto OrganogrammaFilters { get; set; }
        protected SubsetRequest SubsetRequest { get; private set; }

        protected List<PropertyFilter> InitialFilters { get; private set; }

        protected List<PropertySort> InitialSorts { get; private set; }


        public AitisiAdeiasBaseDto AitisiAdeias { get; set; }


        public bool IsAdeiologioFiltersSettingUp { get; set; }

        /// <summary>
        /// True only when the app state service also implements
        /// IAppStateService&lt;FrontEndOptions&gt; and its UserLayout is KioskLayout; a failed cast
        /// yields null, which compares as false.
        /// </summary>
        public bool IsKioskMode => (_appStateService as IAppStateService<FrontEndOptions>)?.UserLayout == UserLayout.KioskLayout;

        private List<Pair<int, string>> AdeiologioViewModesPairs { get; set; }
        private List<Pair<int, string>> KatastaseisPairs { get; set; }

        public List<MazikiEnergeiaErrorDto> Errors {get; set;}

        public bool IsCalendarView { get; set; } = true;

        public List<VisibleAdeiologioViewModeInfoDto> VisibleAdeiologioViewModes { get; set; }

        public VisibleAdeiologioViewModeInfoDto SelectedAdeiologioViewMode { get; set; }



        public bool LoadAitiseis { get; set; }


        public bool IsAdeiologioViewModesVisible => VisibleAdeiologioViewModes != null &&  VisibleAdeiologioViewModes.Count > 0;


        /// <summary>
        /// Falls back to a new empty instance when the user is not a ProsopikoAppUserFullInfoDto or
        /// has no info, so readers never get null.
        /// </summary>
        public AppUserEgkriseisInfo AppUserEgkriseisInfo => (_appStateService.User as ProsopikoAppUserFullInfoDto)?.AppUserEgkriseisInfo ?? new AppUserEgkriseisInfo();


        protected override async Task OnInitializedAsync()
        {
            // Set before the first await so any render during the loads below already sees the
            // setup flag.
            IsAdeiologioFiltersSettingUp = true;

            OrganogrammaFilters = new OrganogrammaFiltersDto();

            var filtersState = AppFiltersStateStore.GetState("AdeiologioList");

            // Works on a clone, so edits on this page change this copy rather than the stored
            // request object.
            SubsetRequest = filtersState.SubsetRequest.Clone();

            // Default sorts, on ProtokolloAitisisImerominia and then CreationTime.
            InitialSorts = new List<PropertySort>()
            {
                new PropertySort(nameof(AitisiAdeiasBaseDto.ProtokolloAitisisImerominia), true),
                new PropertySort(nameof(FenraRo.Core.Domain.Auditing.IHasCreationTime.CreationTime), true)
            };

            // Replaces the empty DTO with values read by key from the restored request's filters.
            OrganogrammaFilters = new OrganogrammaFiltersDto()
            {
                OrganogrammaIds = FilterHelper.GetFilterList<int>(SubsetRequest, "organogrammaIds"),
                MonadesIds = FilterHelper.GetFilterList<int>(SubsetRequest, "monadesIds"),
                MeYpagomenesMonades = FilterHelper.GetFilterSingle<bool>(SubsetRequest, "meYpagomenesMonades"),
                ErgazomenoiIds = FilterHelper.GetFilterList<int>(SubsetRequest, "ergazomenoiIds"),
                Onoma = FilterHelper.GetFilterSingle<string>(SubsetRequest, "onoma"),
                Eponimo = FilterHelper.GetFilterSingle<string>(SubsetRequest, "eponimo")
            };

            AdeiologioViewModesPairs = await _pairsHttpService.GetEnumPairs(nameof(AdeiologioViewMode));
            KatastaseisPairs = await _pairsHttpService.GetEnumPairs(nameof(KatastasiAitisis));

            // Runs last and receives filtersState so that a previously saved view mode can be
            // reselected.
            await _LoadAndPrepareAdeiologioViewModes(filtersState);
        }

        /// <summary>
        /// Adopts the saved request wholesale and asks for a re-render.
        /// </summary>
        private void OnFiltersStateSetFromSaved(SubsetRequest subsetRequest)
        {
            SubsetRequest = subsetRequest;

            StateHasChanged();
        }

        public async Task OnFilterChanged(PropertyFilter propertyFilter)
        {
            await OnFiltersChanged(propertyFilter);
        }

        public async Task OnFiltersChanged(params PropertyFilter[] propertyFilters)
        {
            // Forwards only when the active list component is an AdeiologioList; otherwise the
            // change is dropped.
            if ((GetActiveDataListComponent() as AdeiologioList) is { } adeiologioList)
            {
                await adeiologioList.OnFiltersChanged(propertyFilters);
            }
        }

        public void OnActiveTabIndexChanged(int tabIndex)
        {
            // Tab indices are the list positions assigned in _LoadAndPrepareAdeiologioViewModes;
            // an index with no match throws.
            var viewModeInfo = VisibleAdeiologioViewModes.FirstOrDefault(v => v.TabIndex == tabIndex);
            if (viewModeInfo == null)
            {
                throw new Exception($"AdeiologioViewMode not found for TabIndex {tabIndex}");
            }

            AdeiologioViewModeChanged(viewModeInfo);
        }

        public void AdeiologioViewModeChanged(VisibleAdeiologioViewModeInfoDto viewMode)
        {
            SelectedAdeiologioViewMode = viewMode;

            // Marks the chosen mode selected and clears every other mode whose AdeiologioViewMode
            // value differs.
            if (SelectedAdeiologioViewMode != null)
            {
                SelectedAdeiologioViewMode.IsSelected = true;

                foreach (var v in VisibleAdeiologioViewModes.Where(v => v.AdeiologioViewMode != SelectedAdeiologioViewMode.AdeiologioViewMode))
                {
                    v.IsSelected = false;
                }
            }

            foreach (var filter in viewMode.FiltersToAdd)
            {
                FilterHelper.SetFilter(SubsetRequest, filter.PropertyName, filter.Filter);
            }

            // Removals run after the additions, so a property named in both lists ends up removed.
            foreach (var filterToRemove in viewMode.FiltersToRemove)
            {
                SubsetRequest.Filters = SubsetRequest.Filters.Where(s => s.PropertyName != filterToRemove).ToList();
            }

            // The mode's own sorts come first, ahead of the existing ones, and removals then strip
            // by name from both sources. For example, SortsToAdd [A], existing [B, C] and
            // SortsToRemove [C] give [A, B].
            var sorts = new List<PropertySort>();
            sorts.AddRange(viewMode.SortsToAdd);
            sorts.AddRange(SubsetRequest.Sorts);
            // Pagination-disabled modes ask for up to 999 rows per page; all other modes ask for
            // 10.
            SubsetRequest.Length = SelectedAdeiologioViewMode.PaginationDisabled ? 999 : 10;

            foreach (var sortToRemove in viewMode.SortsToRemove)
            {
                sorts = sorts.Where(s => s.PropertyName != sortToRemove).ToList();
            }

            // Saves the mode under "AdeiologioViewMode" so the next initialization reselects it;
            // the request argument is null.
            AppFiltersStateStore.SetState("AdeiologioList", null, new() { { "AdeiologioViewMode", viewMode.AdeiologioViewMode } });
            // The merged sorts reach only the grid; SubsetRequest.Sorts is left unchanged here.
            AdeiologioListComp?.SetSortsOnGrid(sorts);
        }

        public void OnAitisiAdeiasSelected(AitisiAdeiasBaseDto dto)
        {
            this.AitisiAdeias = dto;
        }

        /// <summary>
        /// LoadAitiseis is true only while StateHasChanged is called and is reset right after. The
        /// errors are copied into a new list, so later edits to the caller's list do not affect it.
        /// </summary>
        private void OnReloadAitiseisTriggered(List<MazikiEnergeiaErrorDto> errors)
        {
            LoadAitiseis = true;
            Errors = new List<MazikiEnergeiaErrorDto>(errors);
            StateHasChanged();
            LoadAitiseis = false;
        }

        private IHasSubsetHandler GetActiveDataListComponent()
        {
            return AdeiologioListComp;
        }

        /// <summary>
        /// Numbers the visible modes 0..n-1 in server order as tab indices. It then reselects the
        /// saved mode, which is cast to AdeiologioViewMode, or else keeps the one the server marked
        /// IsSelected.
        /// </summary>
        private async Task _LoadAndPrepareAdeiologioViewModes(AppFiltersState filtersState)
        {
            VisibleAdeiologioViewModes = await _aitisiAdeiasHttpService.GetVisibleAdeiologioViewModesInfo();
            if (VisibleAdeiologioViewModes?.Any() == true)
            {
                for (int i = 0; i < VisibleAdeiologioViewModes.Count; i++)
                {
                    VisibleAdeiologioViewModes[i].TabIndex = i;
                }
            }

            if (filtersState.AdditionalInfo.TryGetValue("AdeiologioViewMode", out var adeiologioViewMode))
            {
                // If the saved mode is no longer visible, the selection becomes null and no
                // IsSelected flags change.
                SelectedAdeiologioViewMode = VisibleAdeiologioViewModes?.FirstOrDefault(t => t.AdeiologioViewMode == (AdeiologioViewMode)adeiologioViewMode);

                if (SelectedAdeiologioViewMode != null)
                {
                    SelectedAdeiologioViewMode.IsSelected = true;

                    foreach (var v in VisibleAdeiologioViewModes.Where(v => v.AdeiologioViewMode != SelectedAdeiologioViewMode.AdeiologioViewMode))
                    {
                        v.IsSelected = false;
                    }
                }
            }
            else
            {
                SelectedAdeiologioViewMode = VisibleAdeiologioViewModes?.FirstOrDefault(t => t.IsSelected);
            }
        }

        private void NavigateBack()
        {
            // Returns to the application root.
            _navManager.NavigateTo("/");
        }
    }
}
