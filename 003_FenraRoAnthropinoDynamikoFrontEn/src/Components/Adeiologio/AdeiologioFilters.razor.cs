/*
 * Provides a Blazor filter panel for the Adeiologio list. It reads filter values from the
 * SubsetRequest parameter and reports changes to the parent through FilterChanged for one filter
 * or FiltersChanged for a batch. Initialization restores the basic/extra filter mode from the
 * "AdeiologioList" entry of the cascaded AppFiltersStateStore. When ErgazomenosId is set, it pins
 * the request to that one employee, and it then loads lookup lists over HTTP. Assigning a new
 * SelectedAdeiologioViewMode makes AdeiologioViewModeChanged rewrite the decision-related filters
 * as one batch. An admin action rebuilds approvals for the current request and passes the returned
 * errors out through ReloadAitiseis.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio
{
    [Layout(typeof(FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
    [Authorize]
    public partial class AdeiologioFilters: ComponentBase
    {
        /// <summary>
        /// Backing field for IsSettingUpFilters. OnInitializedAsync writes it directly to true so
        /// the parent is not notified at that point. The later property assignment to false then
        /// raises exactly one change notification.
        /// </summary>
        private bool _isSettingUpFilters = false;

        [CascadingParameter]
        public FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components.AppFiltersStateStore AppFiltersStateStore { get; set; }
        private EditContext _editContext;

        [Parameter]
        public int? ErgazomenosId { get; set; }

        [Parameter]
        public EventCallback<PropertyFilter> FilterChanged { get; set; }

        [Parameter]
        public EventCallback<PropertyFilter[]> FiltersChanged { get; set; }

        [Parameter]
        public EventCallback<List<MazikiEnergeiaErrorDto>> ReloadAitiseis { get; set; }

        [Parameter]
        public OrganogrammaFiltersDto SelectedOrganogrammaFilters { get; set; }

        [Parameter]
        public SubsetRequest SubsetRequest { get; set; }

        [Parameter]
        public int SelectedViewMode { get; set; }

        [Parameter]
        public List<Pair<int, string>> KatastaseisPairs { get; set; }

        /// <summary>
        /// The setter notifies IsSettingUpFiltersChanged only when the value really changes. The
        /// callback task is started but not awaited.
        /// </summary>
        [Parameter]
        public bool IsSettingUpFilters
        {
            get => _isSettingUpFilters;
            set
            {
                if (_isSettingUpFilters != value)
                {
                    _isSettingUpFilters = value;

                    IsSettingUpFiltersChanged.InvokeAsync(_isSettingUpFilters);
                }
            }
        }
        [Parameter]
        public EventCallback<bool> IsSettingUpFiltersChanged { get; set; }

        [Parameter]
        public string SelectedFiltersMode { get; set; }

        [Inject]
        PairsProsopikoHttpService _pairsHttpSrv { get; set; }

        [Inject]
        EidosAdeiasHttpService _eidosAdeiasHttpService { get; set; }

        [Inject]
        ErgazomenosProsopikoHttpService _ergazomenosHttpService { get; set; }

        [Inject]
        ReportsHttpService _reportsHttpService { get; set; }

        [Inject]
        IProsopikoAppStateService _appStateSrv { get; set; }

        [Inject]
        IJSRuntime _jSRuntime { get; set; }

        [Inject]
        IToaster _toaster { get; set; }

        [Inject]
        NavigationManager _navManager { get; set; }

        [Inject]
        AitisiAdeiasHttpService _aitisiAdeiasHttpService { get; set; }

        /// <summary>
        /// Starts as null, so the first assignment of any enum value counts as a change and runs
        /// AdeiologioViewModeChanged.
        /// </summary>
        private AdeiologioViewMode? _selectedAdeiologioViewMode;
        /// <summary>
        /// Assigning a different value runs AdeiologioViewModeChanged synchronously. That method
        /// may send a batch of filters to the parent. Re-assigning the same value does nothing.
        /// </summary>
        public AdeiologioViewMode? SelectedAdeiologioViewMode
        {
            get => _selectedAdeiologioViewMode;
            set
            {
                if (_selectedAdeiologioViewMode != value)
                {
                    _selectedAdeiologioViewMode = value;
                    AdeiologioViewModeChanged(_selectedAdeiologioViewMode);
                }
            }
        }

        /// <summary>
        /// Defaults to true, which matches OnInitializedAsync loading only the active leave types.
        /// </summary>
        public bool EnergaEidiAdeias { get; set; } = true;
        public List<EidosSymvasisBaseDto>? EidiSymvasis { get; set; }
        private List<EidosAdeiasDto> EidiAdeias { get; set; }

        public List<Pair<int, string>> KatastaseisEgrisisPairs { get; set; }
        public List<Pair<int, string>> KatastaseisYgeionomikisEpitropis { get; set; }

        public bool IsSelectEtosModalOpen { get; set; } = false;

        public Dictionary<string, object> FormValues { get; set; } = new Dictionary<string, object>();

        /// <summary>
        /// The two filter modes are matched by their string Value. AdeiologioFiltersViewModeChanged
        /// maps the first to SelectedViewMode 1 and the second to 2. The first mode is selected by
        /// default.
        /// </summary>
        public List<EgMultiToggleButtonEventArgs> AdeiologioFiltersViewModes { get; set; } = new List<EgMultiToggleButtonEventArgs>()
        {
            new EgMultiToggleButtonEventArgs { Value = "Βασικά Φίλτρα", IsSelected = true },
            new EgMultiToggleButtonEventArgs { Value = "Πρόσθετα Φίλτρα", IsSelected = false }
        };

        public OrganogrammaFiltersDto OrganogrammaFilters { get; set; }
        /// <summary>
        /// The list is rebuilt on every read, so IsVisible re-evaluates the current user's role
        /// check each time the menu renders.
        /// </summary>
        private List<ActionMenuItem> Actions => new List<ActionMenuItem>
        {
            new ActionMenuItem
            {
                Section = "Αναδόμηση Εγκρίσεων Αδειών",
                IsVisible = _appStateSrv.User.IsAdminOrYpeythynosAdeion(),
                OnItemClicked = async (object o) => await OnAnadomisiEgkriseonClicked(),
                ExtraInfo =
                @"<p>
Στις αιτήσεις που εμφανίζονται στη λίστα, οι οποίες είναι σε κατάσταση 'Εκκρεμής', 
θα διαγράψει τις γραμμές Εγκρίσεων οι οποίες είναι σε κατάσταση 'Σε Αναμονή'
και θα τις δημιουργήσει εκ νέου με βάση τις ισχύουσες Ρυθμίσεις Εγκρίσεων. <br />
Το σύστημα των Ειδοποιήσεων ΔΕΝ ενεργοποιείται με την Ενέργεια αυτή.
</p>"
            },
        };
        /// <summary>
        /// Each date filter is stored in SubsetRequest as a "yyyy-MM-dd" string, so any time of day
        /// is dropped. Assigning null passes null to SetFilter.
        /// </summary>
        public DateTime? CreationTimeApoDiastimaFilter
        {
            get => SubsetRequest.GetFilterSingle<DateTime?>("CreationTimeApo");
            set => SubsetRequest.SetFilter("CreationTimeApo", value?.ToString("yyyy-MM-dd"));
        }

        public DateTime? CreationTimeEosDiastimaFilter
        {
            get => SubsetRequest.GetFilterSingle<DateTime?>("CreationTimeEos");
            set => SubsetRequest.SetFilter("CreationTimeEos", value?.ToString("yyyy-MM-dd"));
        }

        public DateTime? ApoDiastimaFilter
        {
            get => SubsetRequest.GetFilterSingle<DateTime?>("Apo");
            set => SubsetRequest.SetFilter("Apo", value?.ToString("yyyy-MM-dd"));
        }

        public DateTime? EosDiastimaFilter
        {
            get => SubsetRequest.GetFilterSingle<DateTime?>("Eos");
            set => SubsetRequest.SetFilter("Eos", value?.ToString("yyyy-MM-dd"));
        }
        /// <summary>
        /// The getter reads the list from SubsetRequest. The setter does not change the request; it
        /// sends the joined values to the parent through FilterChanged. The getter therefore shows
        /// a new value only after the parent applies it. The dispatched task is not awaited.
        /// </summary>
        public List<int> KatastaseisAitisisFilter
        {
            get => SubsetRequest.GetFilterList<int>("KatastasiAitisis");
            set => InvokeAsync(async () =>
            {
                await FilterChanged.InvokeAsync(new PropertyFilter("KatastasiAitisis", value.EnumerableToPropertyFilterValue()));
            });
        }

        /// <summary>
        /// Same round trip as KatastaseisAitisisFilter, but for the "EidosAdeiasIds" filter.
        /// </summary>
        public List<int> EidiAdeiasFilter
        {
            get => SubsetRequest.GetFilterList<int>("EidosAdeiasIds");
            set => InvokeAsync(async () =>
            {
                await FilterChanged.InvokeAsync(new PropertyFilter("EidosAdeiasIds", value.EnumerableToPropertyFilterValue()));
            });
        }
        /// <summary>
        /// Rebuilt on every read. Only the two entries with PreSendModal set ask for extra input
        /// before the report page is requested.
        /// </summary>
        private List<ReportMenuItem> AitisiReports => new List<ReportMenuItem>
        {
            new ReportMenuItem
            {
                Section = "Εξαγωγή Λίστας Αιτήσεων σε Excel",
                Page = "/ExcelExporter/AitiseisAdeionAllDataInExcel",
            },
            new ReportMenuItem
            {
                Section = "Εκτύπωση Λίστας Αιτήσεων",
                Page = "/ProsopikoViewReports/AitiseisAdeionList",
            },
            new ReportMenuItem
            {
                Section = "Εκτύπωση Λίστας Διαστημάτων Αδείας",
                Page = "/ProsopikoViewReports/KatharaDiastimataAitiseonAdeionList",
            },
            new ReportMenuItem
            {
                Section = "Εκτύπωση συνόλων ανά Είδος Αδείας",
                Page = "/ProsopikoViewReports/SynolaAitiseonAnaEidosAdeiasList",
            },
            new ReportMenuItem
            {
                Section = "Εκτύπωση συνόλων Αναρρωτικών",
                Page = "/ProsopikoViewReports/SynolaAnarrotikonAdeionList",
            },
            new ReportMenuItem
            {
                Section= "Εκτύπωση συνόλων ανά Ημέρα και Είδος Αδείας",
                Page = "/ProsopikoViewReports/AitiseisAdeionSumsAnaEidosAdeiasReport",
            },
            new ReportMenuItem
            {
                Section = "Συγκεντρωτική Κατάσταση Αδειών Έτους Ανα είδος Αδείας",
                Page = "/ProsopikoViewReports/SygkentrotikiAdeionEtousAnaEidosAdeiasReport",
                PreSendModal = ReportPreSendModalComponentType.AitiseisAdeionListRequest
            },
             new ReportMenuItem
            {
                Section = "Εκτύπωση Ορίων και Υπολοίπων για Έτος",
                Page = "/ProsopikoViewReports/OriaKaiYpoloipaEtousErgazomenouAnaEidosAdeiasReport",
                PreSendModal = ReportPreSendModalComponentType.AitiseisAdeionListRequest
            },
            new ReportMenuItem
            {
                Section= "Εκτύπωση Αιτήσεων Αδείας Υγειονομικής Επιτροπής",
                Page = "/ProsopikoViewReports/AitiseisAdeionYgeionomikisEpitropisList",
            },
        };

        /// <summary>
        /// Sets the modal flag and forces a re-render, because the flag is not a parameter and the
        /// caller is a plain event.
        /// </summary>
        private void OnGetOriaErgazomenouReportClicked(object s)
        {
            IsSelectEtosModalOpen = true;

            StateHasChanged();
        }

        private bool? _anamenetaiApantisiYgeionomikisEpitropis;
        /// <summary>
        /// Tracked locally rather than read from SubsetRequest. A change sends "True" or "False"
        /// through FilterChanged; null sends a null filter. The callback task is not awaited.
        /// </summary>
        public bool? AnamenetaiApantisiYgeionomikisEpitropis
        {
            get => _anamenetaiApantisiYgeionomikisEpitropis;
            set
            {
                if (_anamenetaiApantisiYgeionomikisEpitropis != value)
                {
                    _anamenetaiApantisiYgeionomikisEpitropis = value;

                    FilterChanged.InvokeAsync(new PropertyFilter("AnamenetaiApantisiYgeionomikisEpitropis", _anamenetaiApantisiYgeionomikisEpitropis?.ToString()));
                }
            }
        }

        /// <summary>
        /// The order matters. The view mode and filter mode are set up before the employee pin, and
        /// the lookups load last. IsSettingUpFilters is cleared only after every await has
        /// finished.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (SelectedOrganogrammaFilters != null)
            {
                OrganogrammaFilters = SelectedOrganogrammaFilters;
            }
 
            // Casts the int parameter to the enum. Because the backing field starts null, this
            // runs AdeiologioViewModeChanged during initialization and can already send a filter
            // batch.
            SelectedAdeiologioViewMode = (AdeiologioViewMode)SelectedViewMode;

            // Assumes the store returns a state for "AdeiologioList" whose AdditionalInfo is not
            // null.
            Dictionary<string, object> additionalInfoDict = AppFiltersStateStore.GetState("AdeiologioList").AdditionalInfo;
            object adeiologioFilterMode;
            if (additionalInfoDict.TryGetValue("AdeiologioFilterMode", out adeiologioFilterMode))
            {
                // A stored mode is matched against the available option values. If the stored
                // value is null, the currently selected option is kept instead.
                SelectedFiltersMode = adeiologioFilterMode != null ? AdeiologioFiltersViewModes.FirstOrDefault(v => v.Value == adeiologioFilterMode.ToString())?.Value : AdeiologioFiltersViewModes.FirstOrDefault(f => f.IsSelected)?.Value;

                AdeiologioFiltersViewModes.FirstOrDefault(a => a.Value == SelectedFiltersMode).IsSelected = true;
                // Clears IsSelected on every other option so that only the restored mode stays
                // selected.
                foreach (var item in AdeiologioFiltersViewModes.Where(f => f.Value != SelectedFiltersMode))
                {
                    item.IsSelected = false;
                }
            }
            else
            {
                // With nothing stored, the mode falls back to the option marked selected by
                // default, which is the first one.
                SelectedFiltersMode = AdeiologioFiltersViewModes.FirstOrDefault(f => f.IsSelected)?.Value;
            }

            // if its not a specific ergazomenos then show filters
            if (ErgazomenosId == null)
            {
                _isSettingUpFilters = true;
            }
            else
            {
                // A single ErgazomenosId is written into the "ErgazomenoiIds" filter, either by
                // adding it or by overwriting an existing value. This limits the request to that
                // one employee.
                PropertyFilter ergazomenoiFilter = SubsetRequest.Filters.FirstOrDefault(f => f.PropertyName == "ErgazomenoiIds");

                if (ergazomenoiFilter == null)
                {
                    SubsetRequest.Filters.Add(new PropertyFilter { PropertyName = "ErgazomenoiIds", Filter = ErgazomenosId.ToString() });
                }
                else
                {
                    ergazomenoiFilter.Filter = ErgazomenosId.ToString();
                }

                if (OrganogrammaFilters == null)
                {
                    OrganogrammaFilters = new OrganogrammaFiltersDto();
                }

                // Replaces any employee selection in the organisation filters with just this one
                // id.
                OrganogrammaFilters.ErgazomenoiIds = new List<int> { ErgazomenosId.Value };
            }

            if (SubsetRequest != null)
            {
                // The edit context wraps the shared SubsetRequest, so form bindings edit the
                // parent's request object directly.
                _editContext = new EditContext(SubsetRequest);
            }

            EidiAdeias = await _eidosAdeiasHttpService.GetEnergaEidiAdeias();

            KatastaseisPairs = await _pairsHttpSrv.GetEnumPairs("KatastasiAitisis");
            KatastaseisEgrisisPairs = await _pairsHttpSrv.GetEnumPairs("KatastasiEgrisisAitisis");
            KatastaseisYgeionomikisEpitropis = await _pairsHttpSrv.GetEnumPairs("KatastasiYgeionomikisEpitropisAitisis");

            EidiSymvasis = await _pairsHttpSrv.GetEidiSymvasisBaseCached();

            // Goes through the property so that the parent hears the change. This only fires if
            // the field was true, which the branch for ErgazomenosId == null ensures.
            IsSettingUpFilters = false;
        }

        /// <summary>
        /// Swaps the leave-type list between active-only and all types, then re-renders because
        /// this runs from a checkbox handler.
        /// </summary>
        private async Task OnEnergaEidiAdeiasCheck(bool check)
        {
            EnergaEidiAdeias = check;

            if (check)
            {
                EidiAdeias = await _eidosAdeiasHttpService.GetEnergaEidiAdeias();
            }
            else
            {
                EidiAdeias = await _eidosAdeiasHttpService.GetAllEidiAdeias();
            }

            StateHasChanged();
        }

        /// <summary>
        /// Reads the mode from whichever option has IsSelected, not from the argument. It persists
        /// that mode in the store so OnInitializedAsync can restore it. It then maps the two known
        /// mode strings to SelectedViewMode 1 and 2, and leaves SelectedViewMode unchanged for any
        /// other value.
        /// </summary>
        private void AdeiologioFiltersViewModeChanged(EgMultiToggleButtonEventArgs selectedItem)
        {
            string selectedMode = AdeiologioFiltersViewModes?.FirstOrDefault(f => f.IsSelected)?.Value;
            SelectedFiltersMode = selectedMode;

            AppFiltersStateStore.SetState("AdeiologioList", null, new Dictionary<string, object> { { "AdeiologioFilterMode", SelectedFiltersMode } });
            if (SelectedFiltersMode == "Βασικά Φίλτρα")
            {
                SelectedViewMode = 1;
            }
            else if (SelectedFiltersMode == "Πρόσθετα Φίλτρα")
            {
                SelectedViewMode = 2;
            }
        }

        /// <summary>
        /// Does nothing while the view mode is null. Otherwise it collects the decision-related
        /// filters into one list and sends them together, so the parent receives a single update.
        /// </summary>
        private void AdeiologioViewModeChanged(AdeiologioViewMode? adeiologioViewMode)
        {
            if (SelectedAdeiologioViewMode != null)
            {
                SelectedViewMode = (int)adeiologioViewMode;

                var filters = new List<PropertyFilter>();

                // The ListViewAitiseisProsApofasis mode adds Egkekrimeni to the existing list
                // without checking for a duplicate. For example, an existing [3] becomes [3,
                // Egkekrimeni]. It also forces "echeiApofasi" to false and empties both
                // decision-number filters on the request.
                if (SelectedAdeiologioViewMode.Value == AdeiologioViewMode.ListViewAitiseisProsApofasis)
                {
                    var katsAitisis = SubsetRequest.GetFilterList<int>("katastasiAitisis");
                    katsAitisis.Add((int)KatastasiAitisis.Egkekrimeni);

                    // Sets the "echeiApofasi" filter in the request, whether or not it is already
                    // present.
                    SubsetRequest.SetFilter("echeiApofasi", false.ToString());
                    SubsetRequest.SetFilter("ProtokolloApofasisArithmos", "");
                    SubsetRequest.SetFilter("ApofasiArithmos", "");


                    filters.Add(new PropertyFilter("katastasiAitisis", katsAitisis.EnumerableToPropertyFilterValue()));
                    filters.Add(new PropertyFilter("echeiApofasi", false.ToString()));
                }
                else
                {
                    // Any other mode sends null for these two filters so the parent clears them.
                    filters.Add(new PropertyFilter("katastasiAitisis", null));
                    filters.Add(new PropertyFilter("echeiApofasi", null));
                }

                // Sends the decision-number filters as the request now holds them. That means
                // empty strings after the branch above, and otherwise the values already present.
                filters.Add(new PropertyFilter("ProtokolloApofasisArithmos", SubsetRequest.GetFilterSingle<string>("ProtokolloApofasisArithmos")));
                filters.Add(new PropertyFilter("ApofasiArithmos", SubsetRequest.GetFilterSingle<string>("ApofasiArithmos")));

                BatchSetFilters(filters);
            }
        }

        /// <summary>
        /// Sends nothing when the sequence is null or empty. The callback task is not awaited.
        /// </summary>
        private void BatchSetFilters(IEnumerable<PropertyFilter> filters)
        {
            if (filters != null)
            {
                if (filters.Count() > 0)
                {
                    FiltersChanged.InvokeAsync(filters.ToArray());
                }

            }
        }

        /// <summary>
        /// Returns an empty string when the request, its filter list, or the named filter is
        /// missing. Callers therefore never receive null for an absent filter.
        /// </summary>
        public string GetSubsetFilterValue(string filterName)
        {
            var filter = SubsetRequest?.Filters?.FirstOrDefault(f => f.PropertyName == filterName);
            return filter == null ? "" : filter.Filter;
        }

        /// <summary>
        /// Replaces the filter list with a new empty list and resets the organisation filters. It
        /// then sends the empty array so the parent drops all of its filters.
        /// </summary>
        private async Task ClearFilters()
        {
            SubsetRequest.Filters = new List<PropertyFilter>();
            OrganogrammaFilters = new OrganogrammaFiltersDto();
            await FiltersChanged.InvokeAsync(SubsetRequest.Filters.ToArray());
        }


        /// <summary>
        /// First reloads with an empty error list, then runs the rebuild against the current
        /// SubsetRequest. It reloads again with the errors the service returns, so the list
        /// refreshes both before and after the rebuild.
        /// </summary>
        private async Task OnAnadomisiEgkriseonClicked()
        {
            await ReloadAitiseis.InvokeAsync(new List<MazikiEnergeiaErrorDto>());

            var result = await _aitisiAdeiasHttpService.AnadomisiEgkriseonAitiseon(SubsetRequest);
            
            await ReloadAitiseis.InvokeAsync(result);
        }
    }
}
