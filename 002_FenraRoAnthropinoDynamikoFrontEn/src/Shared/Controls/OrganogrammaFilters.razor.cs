/*
 * Keeps a cascading filter selection in SelectedFilters, from one organogramma down to monades,
 * theseis and ergazomenoi, and reports it to the parent through FilterChanged (one property) and
 * FiltersChanged (the whole set). OnInitializedAsync loads the organogramma list.
 * InitializeFilters then seeds defaults from the current user's role, PrepareOrganogrammaFilters
 * may preselect the configured organogramma, and GetMonadesByDate loads the monades and
 * MonadesTree for the chosen date. A change at an upper level flows down through
 * OnSelectedMonadesChanged, which reloads theseis and ergazomenoi, drops selections that are no
 * longer listed and pushes the whole set through BatchSetFilters. FiltersAccessRegion and the user
 * in IAppStateService decide elevated status, which controls are enabled and which monades and
 * ergazomenoi are offered.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataCollections;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using System.Collections.ObjectModel;
using System.Text.Json;
using static Telerik.Blazor.ThemeConstants;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls;

public partial class OrganogrammaFilters : ComponentBase
{
    /// <summary>
    /// Backing field for IsSettingUpComponent, so the setter can ignore unchanged values and raise
    /// IsSettingUpComponentChanged only on a real change.
    /// </summary>
    private bool _isSettingUpComponent = false;

    /// <summary>
    /// Date and sub-units flag that TheseisMonadonDictionary was filled with.
    /// </summary>
    private string _theseisMonadonCacheKey;

    #region Parameters
    /// <summary>
    /// When false, OnSelectedMonadesChanged skips the ergazomenoi load, and GetErgazomenousMonadon
    /// still loads MonadesTree but returns before filtering ergazomenoi.
    /// </summary>
    [Parameter]
    public bool IsErgazomenoiVisible { get; set; } = true;

    /// <summary>
    /// Raised with a single PropertyFilter when one field changes on its own (theseisIds,
    /// ergazomenoiIds, onoma or eponimo).
    /// </summary>
    [Parameter]
    public EventCallback<PropertyFilter> FilterChanged { get; set; }

    /// <summary>
    /// Receives the complete filter array built by BatchSetFilters, and only when the parent has
    /// bound a handler.
    /// </summary>
    [Parameter]
    public EventCallback<PropertyFilter[]> FiltersChanged { get; set; }

    /// <summary>
    /// Shared state that every handler mutates in place. InitializeFilters replaces it with a new
    /// instance when it reports IsEmpty.
    /// </summary>
    [Parameter]
    public OrganogrammaFiltersDto SelectedFilters { get; set; }

    [Parameter]
    public string Class { get; set; } = "row";

    /// <summary>
    /// Turns off the organogramma control, and with it the monades and topothetiseis controls. It
    /// turns off the ergazomenoi single-select only for non-elevated users.
    /// </summary>
    [Parameter]
    public bool Disabled { get; set; }

    /// <summary>
    /// Enables the organogramma control for any signed-in user, unless Disabled is set.
    /// </summary>
    [Parameter]
    public bool IsUnLockedForAnyUser { get; set; }

    /// <summary>
    /// Gates the theseis load, makes OnSelectedTheseisChanged a no-op when false, and decides
    /// whether theseisIds is part of the batch.
    /// </summary>
    [Parameter]
    public bool IsTheseisVisible { get; set; }

    /// <summary>
    /// Lets GetErgazomenousMonadon run without a selected organogramma. It also keeps the selected
    /// ergazomenoi when no monades are selected.
    /// </summary>
    [Parameter]
    public bool IsErgazomenoiMultiselect { get; set; }

    /// <summary>
    /// Chooses which permission rules define an elevated role and which monades such a role may
    /// see.
    /// </summary>
    [Parameter]
    public FiltersAccessRegion FiltersAccessRegion { get; set; }

    /// <summary>
    /// Lets PrepareOrganogrammaFilters preselect the organogramma from FrontEndOptions for any
    /// user, not just non-elevated proistamenoi.
    /// </summary>
    [Parameter]
    public bool AutoSelectOrganogrammaOnInit { get; set; }

    [Parameter]
    public ErgazomenosSearchMode ErgazomenosSearchModeWhenNoOrganogramma { get; set; } = ErgazomenosSearchMode.Inputs;

    [Parameter]
    public bool IsRequiredOrganogramma { get; set; }

    [Parameter]
    public bool IsRequiredMonades { get; set; }

    [Parameter]
    public bool IsRequiredTopothetiseis { get; set; }

    [Parameter]
    public bool IsRequiredErgazomenoi { get; set; }

    /// <summary>
    /// Parent-level switch. _IsMeYpagomenesCheckBoxVisible combines it with the role checks.
    /// </summary>
    [Parameter]
    public bool IsMeYpagomenesCheckBoxVisible { get; set; } = true;
    /// <summary>
    /// Two-way bindable flag. It is true for the whole of OnInitializedAsync, so the parent can
    /// tell when initial selections are still being made.
    /// </summary>
    [Parameter]
    public bool IsSettingUpComponent
    {
        get => _isSettingUpComponent;
        set
        {
            if (_isSettingUpComponent == value) return;
            _isSettingUpComponent = value;
            IsSettingUpComponentChanged.InvokeAsync(_isSettingUpComponent);
        }
    }

    [Parameter]
    public EventCallback<bool> IsSettingUpComponentChanged { get; set; }

    /// <summary>
    /// Disables the ergazomenoi single-select for non-elevated users only, because IsElevatedRole
    /// overrides every other condition there.
    /// </summary>
    [Parameter]
    public bool IsErgazomenosSelectionDisabled { get; set; }

    /// <summary>
    /// When true, OnSelectedMonadesChanged keeps every selected ergazomenos id instead of only
    /// those found in the loaded Ergazomenoi list.
    /// </summary>
    [Parameter]
    public bool IsMazikiProsthikiEggrafouView { get; set; }
    #endregion Parameters

    #region Dependancy Injection
    /// <summary>
    /// The HTTP service supplies organogrammata, monades, the monades tree and theseis.
    /// _appStateService supplies the current user and FrontEndOptions, and _toaster shows the
    /// single-organogramma error.
    /// </summary>
    [Inject]
    private OrganogrammaFiltersHttpService _organogrammaFiltersHttpService { get; set; }
    [Inject]
    private ErgazomenosHttpService _ergazomenosHttpService { get; set; }
    [Inject]
    private IAppStateService _appStateService { get; set; }
    [Inject]
    private IToaster _toaster { get; set; }
    #endregion Dependancy Injection


    /// <summary>
    /// Filled once in OnInitializedAsync. The collections below are replaced with new instances
    /// rather than edited, so a reload never mixes old and new items.
    /// </summary>
    public ObservableCollection<OrganogrammaDto> Organogrammata { get; set; } = new ObservableCollection<OrganogrammaDto>();
    public ObservableCollection<MonadaBaseDto> Monades { get; set; } = new ObservableCollection<MonadaBaseDto>();
    public ObservableCollection<ThesiDto> Theseis { get; set; } = new ObservableCollection<ThesiDto>();
    public ObservableCollection<ErgazomenosMeThesiBaseDto> Ergazomenoi { get; set; } = new ObservableCollection<ErgazomenosMeThesiBaseDto>();
    /// <summary>
    /// Cache of theseis per monada id, filled by LoadTheseisMonadon and read by GetTheseisMonadon.
    /// </summary>
    public Dictionary<int, List<ThesiDto>> TheseisMonadonDictionary { get; set; } = new Dictionary<int, List<ThesiDto>>();
    /// <summary>
    /// Set to null at the start of GetMonadesByDate and reloaded for the current date and
    /// organogramma. Sub-unit expansion and the ergazomenoi lookup both read it.
    /// </summary>
    public NTree<MonadaMeErgazomenousDto> MonadesTree { get; set; }
    /// <summary>
    /// An empty list means an elevated role is not restricted to particular monades. When no branch
    /// of _SetAllowedMonadesPerUserPerFilterAccessRegion assigns it, the previous value stays.
    /// </summary>
    public List<int> AllowedMonadesIdsForElevatedRoles { get; set; } = new List<int>();

    /// <summary>
    /// An elevated role enables the control on its own, regardless of Disabled, selection or
    /// loading. For example, a non-elevated user whose TopothetisiRole is Ergazomenos always gets
    /// false.
    /// </summary>
    public bool IsErgazomenoiSingleSelectControlEnabled
    {
        get
        {
            var isEnabled =
                (!Disabled &&
                IsOrganogrammaSelected &&
                _appStateService.User.TopothetisiRole != TopothetisiRole.Ergazomenos &&
                !IsErgazomenoiLoading &&
                !IsErgazomenosSelectionDisabled) ||
                (IsElevatedRole);
            return isEnabled;
        }
    }

    /// <summary>
    /// Visible only if the parent allows it and the role rules in _getIsMeYpagomenesCheckBoxVisible
    /// agree.
    /// </summary>
    public bool _IsMeYpagomenesCheckBoxVisible
    {
        get
        {
            if (!IsMeYpagomenesCheckBoxVisible) return false;
            return _getIsMeYpagomenesCheckBoxVisible();
        }
    }
    public bool IsImerominiaSelectModalOpen { get; set; }
    public bool IsMonadesLoading { get; set; }
    public bool IsTheseisLoading { get; set; }
    public bool IsErgazomenoiLoading { get; set; }
    /// <summary>
    /// True only when at least one organogramma id is selected. OnOrganogrammaChanged keeps at most
    /// one.
    /// </summary>
    public bool IsOrganogrammaSelected =>
        SelectedFilters != null &&
        SelectedFilters.OrganogrammaIds?.Any() == true;
    /// <summary>
    /// Only ever set to true, in InitializeFilters, when the user has neither
    /// TheseisTopothetimenosIds nor MonadesTopothetimenosIds.
    /// </summary>
    public bool UserHasNoEnergesTopothetiseis { get; set; } = false;
    /// <summary>
    /// True only in the AitiseisList region for users whose PermissionToSubmitAdeies is
    /// TisYpomonadesIErgasies. It enables the organogramma control, and
    /// _FilterMonadesWhenNotElevatedRole then expands the user's placements through the tree.
    /// </summary>
    public bool EinaiStisAitiseisAdeionKaiPrepeiNaVlepeiOlesTisYpomonades
    {
        get
        {
            if (FiltersAccessRegion == FiltersAccessRegion.AitiseisList)
            {
                return _appStateService?.User?.PermissionToSubmitAdeies == PermissionToSubmitAdeies.TisYpomonadesIErgasies;
            }
            return false;
        }
    }
    /// <summary>
    /// A proistamenos of one monada gets false and one of two gets true. A null id list makes the
    /// comparison false.
    /// </summary>
    public bool IsProistamenosSeParapanwApoMiaMonades
    {
        get
        {
            var isProistamenosKapou = _appStateService.User?.IsProistamenosKapou() ?? false;
            if (isProistamenosKapou)
            {
                var monadesCount = _appStateService.User?.MonadesIsProistamenosIds?.Count();
                return monadesCount > 1;
            }
            return false;
        }
    }
    /// <summary>
    /// Recomputed on every read, so it follows changes to FiltersAccessRegion and the user.
    /// </summary>
    public bool IsElevatedRole => _getIsElevatedRole();
    /// <summary>
    /// Checks run in order: no user or Disabled gives false, IsUnLockedForAnyUser gives true, and
    /// otherwise any one of the three role conditions enables the control.
    /// </summary>
    public bool IsOrganogrammaControlEnabled
    {
        get
        {
            if (_appStateService.User == null) return false;
            if (Disabled) return false;
            if (IsUnLockedForAnyUser) return true;

            var isOrganogrammatarxis = IsElevatedRole;
            var isProistamenosSeParapanwApoMiaMonades = IsProistamenosSeParapanwApoMiaMonades;
            var isStisAitiseisAdeionKaiPrepeiNaVlepeiOlesTisYpomonades = EinaiStisAitiseisAdeionKaiPrepeiNaVlepeiOlesTisYpomonades;

            var isEnabled =
                (isOrganogrammatarxis) ||
                (isProistamenosSeParapanwApoMiaMonades) ||
                (isStisAitiseisAdeionKaiPrepeiNaVlepeiOlesTisYpomonades);

            return isEnabled;
        }
    }
    /// <summary>
    /// Needs the organogramma control enabled, an organogramma selected, at least one monada
    /// selected and no theseis load in progress.
    /// </summary>
    public bool IsTopothetiseisControlsEnabled
    {
        get
        {
            if (!IsOrganogrammaControlEnabled) return false;

            if (IsOrganogrammaSelected)
            {
                if (SelectedFilters.MonadesIds?.Count > 0)
                {
                    return !IsTheseisLoading;
                }
            }

            return false;

        }
    }
    /// <summary>
    /// Monades can only be picked after an organogramma is chosen and while no monades load is
    /// running.
    /// </summary>
    public bool IsMonadesControlEnabled
    {
        get
        {
            if (!IsOrganogrammaControlEnabled) return false;

            var isEnabled =
                IsOrganogrammaSelected &&
                !IsMonadesLoading;
            return isEnabled;
        }
    }

    #region Methods
    /// <summary>
    /// Runs the whole setup sequence while IsSettingUpComponent is true and clears the flag only
    /// after the initial monades load finishes.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        IsSettingUpComponent = true;

        var organogrammaData = await _organogrammaFiltersHttpService.GetOrganogrammataCachedAsync();
        
        Organogrammata = new ObservableCollection<OrganogrammaDto>(organogrammaData);

        // Awaited before the flag is cleared, so the parent sees setup as finished only after all
        // initial selections exist.
        await DoInitialSelections();

        IsSettingUpComponent = false;
    }

    /// <summary>
    /// The order matters. InitializeFilters seeds SelectedFilters before PrepareOrganogrammaFilters
    /// reads OrganogrammaIds. GetMonadesByDate with resetFilters false then loads monades without
    /// reseeding the selections.
    /// </summary>
    private async Task DoInitialSelections()
    {
        await InitializeFilters();
        await PrepareOrganogrammaFilters();
        await GetMonadesByDate(resetFilters: false);
    }

    /// <summary>
    /// Seeds role-based defaults only when SelectedFilters reports IsEmpty. In every case it reruns
    /// the monades cascade, so the theseis and ergazomenoi lists match whatever is selected.
    /// </summary>
    public async Task InitializeFilters()
    {
        if (SelectedFilters?.IsEmpty == true)
        {
            SelectedFilters = new OrganogrammaFiltersDto();

            if (IsElevatedRole)
            {
                _initialFiltersForElevatedRoles();
            }
            else
            {
                _initialFiltersForNonElevatedRoles();
            }

            // Users with neither thesi nor monada placements are flagged and, when they have an
            // ErgazomenosId, preselected as the only ergazomenos.
            if (_appStateService.User?.TheseisTopothetimenosIds == null ||
                _appStateService.User?.TheseisTopothetimenosIds.Length == 0)
            {
                if (_appStateService.User?.MonadesTopothetimenosIds == null ||
                _appStateService.User?.MonadesTopothetimenosIds.Length == 0)
                {
                    UserHasNoEnergesTopothetiseis = true;
                    if (_appStateService.User?.ErgazomenosId != null)
                    {
                        SelectedFilters.ErgazomenoiIds = new List<int> { _appStateService.User.ErgazomenosId.Value };
                    }
                }
            }
        }

        // Runs even for non-empty filters, to rebuild MonadesMeYpagomenesIds and the dependent
        // lists.
        await OnSelectedMonadesChanged(SelectedFilters.MonadesIds);

        StateHasChanged();
    }

    public void OnImerominiaEditClicked()
    {
        IsImerominiaSelectModalOpen = true;
    }

    /// <summary>
    /// Passes resetFilters true, so InitializeFilters runs first. It only reseeds defaults when
    /// SelectedFilters reports IsEmpty.
    /// </summary>
    public async Task OnConfirmChangeImerominiaOrganogrammatos()
    {
        IsImerominiaSelectModalOpen = false;
        await GetMonadesByDate(resetFilters: true);
    }

    /// <summary>
    /// Ids of zero or less are dropped and duplicates removed. More than one distinct id shows an
    /// error toast but still keeps the first one. For example, [0, 7, 7, 3] gives {7, 3}, so the
    /// toast shows and the selection becomes [7].
    /// </summary>
    public async Task OnOrganogrammaChanged(
        IEnumerable<int> organogrammaIds,
        bool invokeChange = true,
        bool resetFilters = true)
    {
        var organogrammaIdsDistinct = organogrammaIds
            ?.Where(m => m > 0)
            .Distinct();

        if (organogrammaIdsDistinct != null &&
            organogrammaIdsDistinct.Count() > 1)
        {
            _toaster.Error("Μόνο ένα Οργανόγραμμα μπορεί να ειναι επιλεγμένο", null, null);
        }

        // A null input yields no id, which clears the selection below.
        var firstOrganogrammaIdSelected = organogrammaIdsDistinct?.FirstOrDefault() ?? 0;

        if (firstOrganogrammaIdSelected > 0)
        {
            SelectedFilters.OrganogrammaIds = new List<int> { firstOrganogrammaIdSelected };
        }
        else
        {
            SelectedFilters.OrganogrammaIds = new List<int>();
        }

        // A user-driven change clears names and ergazomenoi, because they may not exist in the new
        // organogramma. PrepareOrganogrammaFilters passes false to keep them.
        if (invokeChange)
        {
            SelectedFilters.Onoma = null;
            SelectedFilters.Eponimo = null;
            SelectedFilters.ErgazomenoiIds = new List<int>();
            // Pushed before GetMonadesByDate, so this batch carries the new organogramma id while
            // MonadesMeYpagomenesIds still comes from the previous load.
            await BatchSetFilters();
        }
        await GetMonadesByDate(resetFilters);
    }

    /// <summary>
    /// Reruns the cascade so MonadesMeYpagomenesIds and the lists follow the flag. The flag is also
    /// part of the theseis cache key, so LoadTheseisMonadon refetches.
    /// </summary>
    public async Task OnYpagomenesCheckedChanged(bool isChecked)
    {
        SelectedFilters.MeYpagomenesMonades = isChecked;
        await OnSelectedMonadesChanged(SelectedFilters.MonadesIds);
    }

    public async Task PrepareOrganogrammaFilters()
    {

        // Edw ean einai proistamenoas - exei Initial filters 
        //      - an den einai elevated role;
        var isProistamenos = _appStateService.User?.IsProistamenosKapou() == true && !IsElevatedRole;

        // Preselects only when FrontEndOptions names an organogramma, nothing is selected yet, and
        // either auto-select is on or the user is a non-elevated proistamenos.
        var setInitialOrganogramma = (_appStateService.FrontEndOptions?.OrganogrammaId != null && SelectedFilters.OrganogrammaIds.Any() == false && (AutoSelectOrganogrammaOnInit || isProistamenos));
        if (setInitialOrganogramma)
        {
            var organogrammaIds = new List<int> { _appStateService.FrontEndOptions.OrganogrammaId.Value };
            // invokeChange false keeps names and ergazomenoi and skips the early batch push.
            // resetFilters false avoids running InitializeFilters again.
            await OnOrganogrammaChanged(organogrammaIds, invokeChange: false, resetFilters: false);
        }
    }

    /// <summary>
    /// With the flag set, finds each id's node in MonadesTree and collects the distinct ids of all
    /// nodes that Nodes() returns for them. Without it, returns the input ids unchanged as a list.
    /// </summary>
    private List<int> GetMonadesMeYpagomenes(IEnumerable<int> monadesIds, bool getMeYpagomenes)
    {
        if (getMeYpagomenes)
        {
            return OrganogrammaExtensions.FindMonadesInTree(MonadesTree, monadesIds.ToArray())
                .SelectMany(m => m.Nodes())
                .Select(m => m.NodeData.Id)
                .Distinct()
                .ToList();
        }
        return monadesIds.ToList();
    }
    /// <summary>
    /// Central cascade step. It normalises the monades, expands them through the tree, reloads
    /// theseis and ergazomenoi, drops theseis and ergazomenoi selections that are no longer listed,
    /// and ends with a full batch push.
    /// </summary>
    public async Task OnSelectedMonadesChanged(IEnumerable<int> monadesIds)
    {
        var monadesIdsDistinct = monadesIds
            ?.Where(m => m > 0)
            .Distinct();

        // Only on the first selection (nothing before, something now), proistamenoi and
        // unrestricted elevated roles get sub-units switched on automatically.
        if (SelectedFilters.MonadesIds?.Any() != true && monadesIdsDistinct?.Any() == true)
        {
            if (_appStateService.User?.IsProistamenosKapou() == true ||
                (IsElevatedRole && AllowedMonadesIdsForElevatedRoles?.Any() != true))
            {
                SelectedFilters.MeYpagomenesMonades = true;
            }
        }

        SelectedFilters.MonadesIds = new List<int>(monadesIdsDistinct);
        // BatchSetFilters sends this expanded list, not MonadesIds, as monadesIds.
        SelectedFilters.MonadesMeYpagomenesIds = GetMonadesMeYpagomenes(
            monadesIds: SelectedFilters.MonadesIds,
            getMeYpagomenes: SelectedFilters.MeYpagomenesMonades);

        // The theseis and ergazomenoi loads run concurrently, and both must finish before the
        // selections are checked against their results.
        List<Task> tasksOfTheSelectedMonadas = new List<Task>();
        if (IsTheseisVisible)
        {
            tasksOfTheSelectedMonadas.Add(GetTheseisMonadon());
        }

        if (IsErgazomenoiVisible)
        {
            tasksOfTheSelectedMonadas.Add(GetErgazomenousMonadon());
        }

        if (tasksOfTheSelectedMonadas.Any())
        {
            await Task.WhenAll(tasksOfTheSelectedMonadas);
        }

        // Check Selected Theseis!
        if (SelectedFilters.TheseisIds?.Count > 0)
        {
            // Keeps only theseis ids present in the freshly loaded Theseis list.
            var validTheseisIds = SelectedFilters.TheseisIds?.Count > 0 ?
                (SelectedFilters.TheseisIds
                .Where(stId => Theseis.Any(t => t.Id == stId))) :
                new List<int>();
            // invokeChange false avoids a separate theseisIds event, because the batch at the end
            // carries it. The call still narrows Ergazomenoi to the kept theseis.
            await OnSelectedTheseisChanged(validTheseisIds, invokeChange: false);
        }

        // Check Selected Ergazomenos
        if (SelectedFilters.MonadesIds?.Count > 0 && SelectedFilters.ErgazomenoiIds?.Count > 0)
        {
            // With monades selected, only ids present in the loaded Ergazomenoi list survive,
            // unless IsMazikiProsthikiEggrafouView keeps them all.
            var validErgazomenosIds = SelectedFilters.ErgazomenoiIds?
                .Where(seId => Ergazomenoi.Any(e => e.Id == seId));
            await OnSelectedergazomenoiChanged(IsMazikiProsthikiEggrafouView ? SelectedFilters.ErgazomenoiIds : validErgazomenosIds, false);
        }
        else
        {
            // With no monades, a multiselect keeps its ergazomenoi and a single select is cleared.
            if (SelectedFilters.ErgazomenoiIds?.Count > 0 && IsErgazomenoiMultiselect)
            {
                await OnSelectedergazomenoiChanged(SelectedFilters.ErgazomenoiIds, false);
            }
            else
            {
                await OnSelectedergazomenoiChanged(new List<int>(), false);
            }
        }

        // Sends the whole set once, after all dependent selections have been settled.
        await BatchSetFilters();
    }

    /// <summary>
    /// Sets the theseis selection, rebuilds Ergazomenoi from it and removes selected ergazomenoi
    /// who do not hold one of those theseis.
    /// </summary>
    public async Task OnSelectedTheseisChanged(
        IEnumerable<int> theseisIds,
        bool invokeChange = true)
    {
        if (!IsTheseisVisible) return;

        var theseisIdsDistinct = theseisIds
            ?.Where(m => m > 0)
            .Distinct();

        // Ids of zero or less and duplicates are removed before storing.
        SelectedFilters.TheseisIds = new List<int>(theseisIdsDistinct);

        if (SelectedFilters.TheseisIds?.Count > 0)
        {
            // Reloads the unit employees and narrows them to those in the chosen positions, because
            // a narrowed list cannot be widened back. Clearing all positions reloads the full list.
            await GetErgazomenousMonadon();
            Ergazomenoi = new ObservableCollection<ErgazomenosMeThesiBaseDto>(
                Ergazomenoi
                    ?.Where(e => SelectedFilters.TheseisIds.Contains(e.ThesiId)));
        }
        else
        {
            await GetErgazomenousMonadon();
        }

        // Callers that push a batch afterwards pass false to avoid a duplicate event.
        if (invokeChange)
        {
            await FilterChanged.InvokeAsync(
                    new PropertyFilter(
                        propertyName: "theseisIds",
                        filter: SelectedFilters.TheseisIds.EnumerableToPropertyFilterValue()));
        }

        // Selected ergazomenoi are checked against the Ergazomenos of each selected thesi. With no
        // theseis selected, that set is empty, so every selected ergazomenos is dropped.
        if (SelectedFilters.ErgazomenoiIds?.Count > 0)
        {
            var ergazomenoiEpilegmenonTheseon = Theseis
                .Where(t => SelectedFilters.TheseisIds.Contains(t.Id))
                .Select(t => t.Ergazomenos);

            var validErgazomenosIds = SelectedFilters.ErgazomenoiIds?
                .Where(stId => ergazomenoiEpilegmenonTheseon.Any(t => t.Id == stId));

            // Passes invokeChange through, so the ergazomenoi event follows the same rule as the
            // theseis event.
            await OnSelectedergazomenoiChanged(validErgazomenosIds, invokeChange);
        }
    }

    /// <summary>
    /// Stores the distinct positive ids and, unless suppressed, reports them as ergazomenoiIds.
    /// </summary>
    public async Task OnSelectedergazomenoiChanged(IEnumerable<int> ergazomenoiIds, bool invokeChange = true)
    {
        var ergazomenoiIdsDistinct = ergazomenoiIds
            ?.Where(m => m > 0)
            .Distinct();
        SelectedFilters.ErgazomenoiIds = new List<int>(ergazomenoiIdsDistinct);

        if (invokeChange)
        {
            await FilterChanged.InvokeAsync(
                                new PropertyFilter(
                                        propertyName: "ergazomenoiIds",
                                        filter: SelectedFilters.ErgazomenoiIds.EnumerableToPropertyFilterValue()));
        }
    }

    /// <summary>
    /// Reloads monades for the selected date and organogramma. It empties every dependent list
    /// first, so nothing from an earlier date or organogramma survives the reload.
    /// </summary>
    public async Task GetMonadesByDate(bool resetFilters)
    {
        IsMonadesLoading = true;
        MonadesTree = null;
        Monades = new ObservableCollection<MonadaBaseDto>();
        Theseis = new ObservableCollection<ThesiDto>();
        Ergazomenoi = new ObservableCollection<ErgazomenosMeThesiBaseDto>();

        // Also reruns InitializeFilters when SelectedFilters is null.
        if (resetFilters || SelectedFilters == null)
        {
            await InitializeFilters();
        }

        // Without a date nothing is fetched, and the lists stay empty.
        if (SelectedFilters.ImerominiaOrganogrammatos != null)
        {
            // A null organogramma id asks the service for monades without an organogramma
            // restriction.
            var filterOrganogrammaId = SelectedFilters.OrganogrammaIds?.Any() == true ?
                                       SelectedFilters.OrganogrammaIds?.FirstOrDefault() :
                                       null;

            var tempMonades = await _organogrammaFiltersHttpService.GetMonadesFrontendCached(
                                                                        SelectedFilters.ImerominiaOrganogrammatos.Value,
                                                                        filterOrganogrammaId);

            // Sorted by Titlos, so the filtered Monades list keeps that order.
            var sortedMonades = tempMonades
                ?.OrderBy(m => m.Titlos);

            // The tree is fetched before filtering, because the employee lookup and the sub-unit
            // expansion both depend on it.
            var monadesTree = await _organogrammaFiltersHttpService.GetTreeMonadesFrontendCached(
                                                                        SelectedFilters.ImerominiaOrganogrammatos.Value,
                                                                        filterOrganogrammaId);
            MonadesTree = monadesTree;

            // Elevated roles may see all monades or an allowed subset. Other users only see their
            // own placements.
            if (IsElevatedRole)
            {
                FilterMonadesWhenElevatedRole(sortedMonades);
            }
            else
            {
                _FilterMonadesWhenNotElevatedRole(sortedMonades);
            }

            // Ergazomenoi was emptied above, but InitializeFilters can refill it through
            // OnSelectedMonadesChanged. The load only runs if the list is still empty.
            if (Ergazomenoi == null || Ergazomenoi.Count == 0)
            {
                await GetErgazomenousMonadon();
            }
        }

        // The loading flag is cleared before the cascade, so the monades control is enabled again
        // while theseis and ergazomenoi load.
        IsMonadesLoading = false;
        // Reruns the cascade against the new tree, so the expanded monades, theseis and
        // ergazomenoi match the new date.
        if (SelectedFilters.MonadesIds.Any())
        {
            await OnSelectedMonadesChanged(SelectedFilters.MonadesIds);
        }
    }
    #endregion Methods

    #region Private Methods
    /// <summary>
    /// Visible to any role other than Ergazomenos. An Ergazomenos is shown it only if elevated in a
    /// region that allows sub-units. For example, an Ergazomenos elevated in Orometrisi through the
    /// Orometrisi permission does not see it.
    /// </summary>
    private bool _getIsMeYpagomenesCheckBoxVisible()
    {
        var isVisible =
            (_appStateService?.User?.TopothetisiRole != TopothetisiRole.Ergazomenos) ||
            (IsElevatedRole && _getIsMeYpagomenesVisibleByFilterAccessRegion());
        return isVisible;
    }
    /// <summary>
    /// Each region has its own rule. Orometrisi and Parousiologio count any proistamenos as
    /// elevated, Vardiologio does not, AitiseisList uses IsAdminOrYpeythynosAdeion, and an unlisted
    /// region is never elevated.
    /// </summary>
    private bool _getIsElevatedRole()
    {
        var isElevated = false;
        switch (FiltersAccessRegion)
        {
            case FiltersAccessRegion.AitiseisList:
                isElevated = _appStateService.User?.IsAdminOrYpeythynosAdeion() == true;
                break;
            case FiltersAccessRegion.Orometrisi:
                isElevated = 
                    _appStateService.User?.IsPermissionOrometrisiEnabled == true || 
                    _appStateService.User?.IsAdminOrYpallilosGrafeiouProsopikou() == true ||
                    _appStateService.User?.IsProistamenosKapou() == true;
                break;
            case FiltersAccessRegion.Vardiologio:
                isElevated =
                    _appStateService.User?.IsPermissionVardiologioEnabled == true ||
                    _appStateService.User?.IsAdminOrYpallilosGrafeiouProsopikou() == true;
                break;
            case FiltersAccessRegion.Parousiologio:
                isElevated =
                    _appStateService.User?.IsPermissionParousiologioEnabled == true ||
                    _appStateService.User?.IsAdminOrYpallilosGrafeiouProsopikou() == true ||
                    _appStateService.User?.IsProistamenosKapou() == true;
                break;
            case FiltersAccessRegion.Unspeficied:
                isElevated = _appStateService.User?.IsAdminOrYpallilosGrafeiouProsopikou() == true;
                break;
            default:
                isElevated = false;
                break;
        }
        return isElevated;
    }
    /// <summary>
    /// Elevated roles start with no monades preselected. Sub-units start on unless the region's own
    /// permission flag is set.
    /// </summary>
    private void _initialFiltersForElevatedRoles()
    {
        SelectedFilters.MeYpagomenesMonades = _getInitialIsMeYpagomenesEnabledForElevatedRoles();
        SelectedFilters.MonadesIds = new List<int>();
    }

    /// <summary>
    /// The first matching role wins. Admin roles get no preselection, an Ergazomenos gets only
    /// themselves, a proistamenos gets their theseis and monades with sub-units, and an epoptis
    /// gets theirs without sub-units.
    /// </summary>
    private void _initialFiltersForNonElevatedRoles()
    {
        // Admins etc...
        //
        if (_appStateService.User?.Role is AppRole.Diacheiristis or
                                            AppRole.AdminIT or
                                            AppRole.AdminAdeion)
        {
            return;
        }

        if (_appStateService.User?.TopothetisiRole == TopothetisiRole.Ergazomenos)
        {
            SelectedFilters.MeYpagomenesMonades = false;
            if (_appStateService.User.ErgazomenosId != null)
            {
                SelectedFilters.ErgazomenoiIds = new List<int> { _appStateService.User.ErgazomenosId.Value };
            }
            return;
        }

        if (_appStateService.User?.TopothetisiRole == TopothetisiRole.ProistamenosSeKapoiaMonada)
        {
            SelectedFilters.MeYpagomenesMonades = true;
            SelectedFilters.TheseisIds = new List<int>(_appStateService.User.TheseisTopothetimenosIds);
            SelectedFilters.MonadesIds = new List<int>(_appStateService.User.MonadesIsProistamenosIds);
            return;
        }

        if (_appStateService.User?.TopothetisiRole == TopothetisiRole.EpoptisSeKapoiaMonada)
        {
            SelectedFilters.MeYpagomenesMonades = false;
            SelectedFilters.TheseisIds = new List<int>(_appStateService.User.TheseisTopothetimenosIds);
            SelectedFilters.MonadesIds = new List<int>(_appStateService.User.MonadesIsEpoptisIds);
            return;
        }
    }

    private bool _getInitialIsMeYpagomenesEnabledForElevatedRoles()
    {
        return _getIsMeYpagomenesVisibleByFilterAccessRegion();
    }

    /// <summary>
    /// In Orometrisi and Vardiologio, a user who has that region's explicit permission gets false.
    /// All other regions give true.
    /// </summary>
    private bool _getIsMeYpagomenesVisibleByFilterAccessRegion()
    {
        var enabled = false;

        switch (FiltersAccessRegion)
        {
            case FiltersAccessRegion.Orometrisi:
                enabled = _appStateService.User?.IsPermissionOrometrisiEnabled != true;
                break;
            case FiltersAccessRegion.Vardiologio:
                enabled = _appStateService.User?.IsPermissionVardiologioEnabled != true;
                break;
            default:
                enabled = true;
                break;
        }

        return enabled;
    }
    /// <summary>
    /// Recomputes the allowed list first. An empty list leaves every fetched monada available.
    /// </summary>
    private void FilterMonadesWhenElevatedRole(IEnumerable<MonadaBaseDto> monades)
    {
        _SetAllowedMonadesPerUserPerFilterAccessRegion();

        if (AllowedMonadesIdsForElevatedRoles.Any())
        {
            Monades = new ObservableCollection<MonadaBaseDto>(
                monades.Where(m => AllowedMonadesIdsForElevatedRoles.Contains(m.Id)));
            return;

        }

        Monades = new ObservableCollection<MonadaBaseDto>(monades);
    }

    /// <summary>
    /// Only the branch for the current region runs. An admin-like user with no region permission
    /// flag gets an empty (unrestricted) list. A true flag replaces the list with ids parsed from
    /// the user's permission string, using ',' as the separator.
    /// </summary>
    private void _SetAllowedMonadesPerUserPerFilterAccessRegion()
    {
        if (FiltersAccessRegion == FiltersAccessRegion.Orometrisi)
        {
            // The time-tracking branch tests the time-tracking permission flag for null.
            if (_appStateService.User?.IsPermissionOrometrisiEnabled == null)
            {
                if (_appStateService.User?.IsAdminOrYpallilosGrafeiouProsopikou() == true)
                {
                    AllowedMonadesIdsForElevatedRoles = new List<int>();
                }
                else if (_appStateService.User?.IsProistamenosKapou() == true)
                {
                    // In Orometrisi, a proistamenos without the permission flag is limited to the
                    // monades they head.
                    AllowedMonadesIdsForElevatedRoles = _appStateService.User.MonadesIsProistamenosIds?.ToList();
                }
            }
            if (_appStateService.User?.IsPermissionOrometrisiEnabled == true)
            {
                AllowedMonadesIdsForElevatedRoles = FilterHelper.GetEnumerableFilter<int>(_appStateService.User.MonadesIdsPermissionOrometrisi, ',').ToList();
            }
        }

        if (FiltersAccessRegion == FiltersAccessRegion.Vardiologio)
        {
            if (_appStateService.User?.IsPermissionVardiologioEnabled == null)
            {
                if (_appStateService.User?.IsAdminOrYpallilosGrafeiouProsopikou() == true)
                {
                    AllowedMonadesIdsForElevatedRoles = new List<int>();
                }
            }
            if (_appStateService.User?.IsPermissionVardiologioEnabled == true)
            {
                AllowedMonadesIdsForElevatedRoles = FilterHelper.GetEnumerableFilter<int>(_appStateService.User.MonadesIdsPermissionVardiologio, ',').ToList();
            }
        }

        if (FiltersAccessRegion == FiltersAccessRegion.AitiseisList)
        {
            if (_appStateService.User?.IsAdminOrYpeythynosAdeion() == true)
            {
                AllowedMonadesIdsForElevatedRoles = new List<int>();
            }
            else if (_appStateService.User?.IsProistamenosKapou() == true)
            {
                // In AitiseisList, a proistamenos is limited to the monades that
                // GetMonadesPouMporeiNaDei returns.
                AllowedMonadesIdsForElevatedRoles = _appStateService.User.GetMonadesPouMporeiNaDei().ToList();
            }
        }
        
        if (FiltersAccessRegion == FiltersAccessRegion.Parousiologio)
        {
            if (_appStateService.User?.IsPermissionParousiologioEnabled == null)
            {
                if (_appStateService.User?.IsAdminOrYpallilosGrafeiouProsopikou() == true)
                {
                    AllowedMonadesIdsForElevatedRoles = new List<int>();
                }
            }
            if (_appStateService.User?.IsPermissionParousiologioEnabled == true)
            {
                AllowedMonadesIdsForElevatedRoles = FilterHelper.GetEnumerableFilter<int>(_appStateService.User.MonadesIdsPermissionParousiologio, ',').ToList();
            }
        }
    }

    /// <summary>
    /// An Ergazomenos sees the monades they are placed in and a proistamenos sees the monades they
    /// head. Any other user starts from an empty list, which hides every monada.
    /// </summary>
    private void _FilterMonadesWhenNotElevatedRole(IEnumerable<MonadaBaseDto> monades)
    {
        var availableMOnadesForSelection = new List<int>();

        if (_appStateService.User!.IsErgazomenos())
        {
            availableMOnadesForSelection = _appStateService.User.MonadesTopothetimenosIds.ToList();
        }
        else if (_appStateService.User!.IsProistamenosKapou())
        {
            availableMOnadesForSelection = _appStateService.User.MonadesIsProistamenosIds.ToList();
        }

        // This overrides the role-based list above, whichever role set it.
        if (EinaiStisAitiseisAdeionKaiPrepeiNaVlepeiOlesTisYpomonades)
        {
            // Expands the user's own placements through the tree. This needs MonadesTree, which
            // GetMonadesByDate loads before it filters the units.
            availableMOnadesForSelection = GetMonadesMeYpagomenes(_appStateService.User.MonadesTopothetimenosIds, getMeYpagomenes: true);
        }

        Monades = new ObservableCollection<MonadaBaseDto>(
                                monades
                                .Where(m => availableMOnadesForSelection.Contains(m.Id)));
    }

    /// <summary>
    /// Matches the part by the property's nameof string. Any other value is ignored and raises no
    /// event.
    /// </summary>
    private async Task OnOnomateponimoChanged(string onomateponimoPart, string value)
    {
        if (onomateponimoPart == nameof(SelectedFilters.Eponimo))
        {
            SelectedFilters.Eponimo = value;
            await FilterChanged.InvokeAsync(new PropertyFilter("eponimo", SelectedFilters.Eponimo));
        }
        else if (onomateponimoPart == nameof(SelectedFilters.Onoma))
        {
            SelectedFilters.Onoma = value;
            await FilterChanged.InvokeAsync(new PropertyFilter("onoma", SelectedFilters.Onoma));
        }
    }

    /// <summary>
    /// Copies the ids as given, without the positive-id and distinct filtering that
    /// OnSelectedergazomenoiChanged applies.
    /// </summary>
    private async Task OnErgazomenosSearchSelectedChanged(List<int> ergazomenoiIds)
    {
        SelectedFilters.ErgazomenoiIds = new List<int>();
        foreach (var id in ergazomenoiIds)
        {
            SelectedFilters.ErgazomenoiIds.Add(id);
        }

        await FilterChanged.InvokeAsync(
                            new PropertyFilter(
                                propertyName: "ergazomenoiIds",
                                filter: SelectedFilters.ErgazomenoiIds.EnumerableToPropertyFilterValue()));
    }

    /// <summary>
    /// A null id clears the ergazomenoi selection and still reports the now empty list.
    /// </summary>
    private async Task OnErgazomenosSearchSelectedChanged(int? ergazomenosId)
    {
        SelectedFilters.ErgazomenoiIds = new List<int>();
        if (ergazomenosId != null)
        {
            SelectedFilters.ErgazomenoiIds.Add(ergazomenosId.Value);
        }

        await FilterChanged.InvokeAsync(
                            new PropertyFilter(
                                propertyName: "ergazomenoiIds",
                                filter: SelectedFilters.ErgazomenoiIds.EnumerableToPropertyFilterValue()));
    }

    /// <summary>
    /// Returns when there is no organogramma unless multiselect is on. It loads MonadesTree if it
    /// is missing, then rebuilds Ergazomenoi from the tree.
    /// </summary>
    public async Task GetErgazomenousMonadon()
    {
        if (IsOrganogrammaSelected == false &&
            IsErgazomenoiMultiselect == false) return;

        // With no organogramma selected this is 0, which is passed to the tree load and the
        // organogramma-wide lookup.
        var organogrammaId = SelectedFilters.OrganogrammaIds.FirstOrDefault();
        if (MonadesTree == null)
        {
            var monadesTree = await _organogrammaFiltersHttpService.GetTreeMonadesFrontendCached(
                                                                        SelectedFilters.ImerominiaOrganogrammatos.Value,
                                                                        organogrammaId);
            MonadesTree = monadesTree;
        }

        if (IsErgazomenoiVisible == false)
        {
            return;
        }
        _GetFilteredErgazomenoi(organogrammaId);

        StateHasChanged();
    }

    /// <summary>
    /// Searches the selected monades, falling back to the allowed list for elevated roles. If none
    /// of them is found in the tree, it takes the whole organogramma tree. Non-elevated users are
    /// then narrowed by role, and the result is sorted by Eponimo, then Onoma.
    /// </summary>
    private void _GetFilteredErgazomenoi(int organogrammaId)
    {
        IsErgazomenoiLoading = true;

        var monadesIds = SelectedFilters.MonadesIds.ToArray();
        // For example, an elevated user with no monades selected and an allowed list of [4] is
        // searched under monada 4 alone.
        if (!monadesIds.Any() && AllowedMonadesIdsForElevatedRoles?.Any() == true)
        {
            monadesIds = AllowedMonadesIdsForElevatedRoles.ToArray();
        }

        var monadesInTree = OrganogrammaExtensions.FindMonadesInTree(MonadesTree, monadesIds);
        var filteredErgazomenoi = monadesInTree?.Count > 0 ?
            OrganogrammaExtensions.GetAllErgazomenousFromMonades(monadesInTree, SelectedFilters.MeYpagomenesMonades) :
            OrganogrammaExtensions.GetAllErgazomenousInOrganogrammaTree(MonadesTree, organogrammaId, SelectedFilters.MeYpagomenesMonades);

        if (!IsElevatedRole)
        {
            if (_appStateService.User.TopothetisiRole == TopothetisiRole.Ergazomenos)
            {
                filteredErgazomenoi = filteredErgazomenoi
                    .Where(e => e.Id == _appStateService.User.ErgazomenosId)
                    .ToList();
            }
            else if (_appStateService.User.TopothetisiRole == TopothetisiRole.ProistamenosSeKapoiaMonada)
            {
                filteredErgazomenoi = filteredErgazomenoi
                    .Where(e => _appStateService.User.MonadesIsProistamenosIds.Contains(e.MonadaId))
                    .ToList();
            }
            else if (_appStateService.User.TopothetisiRole == TopothetisiRole.EpoptisSeKapoiaMonada)
            {
                filteredErgazomenoi = filteredErgazomenoi
                    .Where(e => _appStateService.User.MonadesIsEpoptisIds.Contains(e.MonadaId))
                    .ToList();
            }
        }

        Ergazomenoi = new ObservableCollection<ErgazomenosMeThesiBaseDto>(
            filteredErgazomenoi
                .OrderBy(e => e.Eponimo)
                .ThenBy(e => e.Onoma));

        IsErgazomenoiLoading = false;
    }

    /// <summary>
    /// Returns the expanded selection, or the raw MonadesIds when expansion finds nothing. For
    /// example, ids missing from the tree give an empty expansion, so MonadesIds is returned.
    /// </summary>
    private List<int> GetTrueSelectedMonadesIds()
    {
        var monadesMeYpagomenesIds = GetMonadesMeYpagomenes(
            monadesIds: SelectedFilters.MonadesIds,
            getMeYpagomenes: SelectedFilters.MeYpagomenesMonades);

        if (monadesMeYpagomenesIds.Count > 0)
        {
            return monadesMeYpagomenesIds.ToList();
        }
        return SelectedFilters.MonadesIds;

    }

    /// <summary>
    /// Fills the cache for the selected monades, then gathers the theseis of every expanded monada
    /// id, skipping null entries and those without a positive MonadaId.
    /// </summary>
    private async Task GetTheseisMonadon()
    {
        if (IsTheseisVisible == false) return;

        var selectedMonades = GetTrueSelectedMonadesIds();
        if (selectedMonades.Count > 0)
        {
            IsTheseisLoading = true;

            // Only SelectedFilters.MonadesIds are fetched, with the sub-units flag. Theseis are
            // filed under their own MonadaId, so sub-unit theseis land under sub-unit keys that
            // the expanded list then matches.
            await LoadTheseisMonadon();
            var filteredTheseis = TheseisMonadonDictionary
                .Where(m => selectedMonades.Contains(m.Key))
                .SelectMany(m => m.Value)
                .Where(t => t?.MonadaId > 0);

            Theseis = new ObservableCollection<ThesiDto>(filteredTheseis);

            IsTheseisLoading = false;
        }
        else
        {
            Theseis = new ObservableCollection<ThesiDto>(); 
        }

        // A single available thesi is selected automatically, replacing any earlier theseis
        // selection.
        if (Theseis?.Count == 1)
        {
            SelectedFilters.TheseisIds = new List<int> { Theseis.First().Id };
        }
    }

    private async Task LoadTheseisMonadon()
    {
        // Without a date nothing is fetched and the cache is left as it is.
        if (SelectedFilters.ImerominiaOrganogrammatos == null) return;

        var theseisCacheKey = $"{SelectedFilters.ImerominiaOrganogrammatos.Value:yyyy-MM-dd}|{SelectedFilters.MeYpagomenesMonades}";
        if (_theseisMonadonCacheKey != theseisCacheKey)
        {
            TheseisMonadonDictionary.Clear();
            _theseisMonadonCacheKey = theseisCacheKey;
        }

        // Only units not already cached are fetched, so repeat selections cost no requests. The
        // cache is keyed by unit id and is emptied whenever the date or the sub-units flag
        // differs from the one it was filled with.
        var theseisMonadon = SelectedFilters.MonadesIds
          .Where(m => !TheseisMonadonDictionary.ContainsKey(m))
          .Select(m => _organogrammaFiltersHttpService.GetTheseisMonadas(m, SelectedFilters.ImerominiaOrganogrammatos.Value, SelectedFilters.MeYpagomenesMonades))
          .ToList();

        // All fetches run concurrently, and the results are merged only after every one completes.
        if (theseisMonadon?.Count > 0)
        {
            // executes all tasks for loading theseis monadon
            var results = await Task.WhenAll(theseisMonadon);
            // traverse and save them to the Dictionary
            foreach (var theseisMonadonList in results)
            {
                if (theseisMonadonList != null)
                {
                    var distinctTheseisListForMonada = theseisMonadonList.Where(t => t != null).ToList();
                    foreach (var thesi in distinctTheseisListForMonada)
                    {
                        // Merges by MonadaId and skips a thesi whose Id is already in that
                        // monada's list, because overlapping sub-unit fetches can return the same
                        // thesi.
                        if (TheseisMonadonDictionary.ContainsKey(thesi.MonadaId))
                        {
                            var theseisListForMonada = TheseisMonadonDictionary[thesi.MonadaId];
                            if (!theseisListForMonada.Any(t => t.Id == thesi.Id))
                            {
                                theseisListForMonada.Add(thesi);
                            }
                        }
                        else
                        {
                            TheseisMonadonDictionary.TryAdd(thesi.MonadaId, new List<ThesiDto> { thesi });
                        }
                    }
                }
            }
            // makes sure at least an empty array is given for a monada - at least for the ones selected but cant be found in the DB
            foreach (var monadaId in SelectedFilters.MonadesIds.Where(m => !TheseisMonadonDictionary.ContainsKey(m)))
            {
                TheseisMonadonDictionary.TryAdd(monadaId, new List<ThesiDto>());
            }
        }
    }

    /// <summary>
    /// Builds the full filter set for FiltersChanged. Null or empty id lists become empty lists,
    /// and the date is sent as yyyy-MM-dd or null.
    /// </summary>
    private async Task BatchSetFilters()
    {
        var theseisIds = SelectedFilters.TheseisIds?.Count > 0 ? SelectedFilters.TheseisIds : new List<int>();
        var ergazomenoiIds = SelectedFilters.ErgazomenoiIds?.Count > 0 ? SelectedFilters.ErgazomenoiIds : new List<int>();

        var filters = new List<PropertyFilter>
        {
            new PropertyFilter(
                propertyName: "imerominiaOrganogrammatos",
                filter: SelectedFilters.ImerominiaOrganogrammatos != null ?
                  SelectedFilters.ImerominiaOrganogrammatos.Value.ToString("yyyy-MM-dd") :
                  null),
            new PropertyFilter(
                propertyName: "onoma",
                filter: SelectedFilters.Onoma),
            new PropertyFilter(
                propertyName: "eponimo",
                filter: SelectedFilters.Eponimo),
            new PropertyFilter(
                propertyName: "organogrammaIds",
                filter: SelectedFilters.OrganogrammaIds.EnumerableToPropertyFilterValue()),
            new PropertyFilter(
                propertyName: "monadesIds",
                filter: SelectedFilters.MonadesMeYpagomenesIds.EnumerableToPropertyFilterValue()),
            new PropertyFilter(
                propertyName: "meYpagomenesMonades",
                filter: SelectedFilters.MeYpagomenesMonades.ToString()),
            new PropertyFilter(
                propertyName: "ergazomenoiIds",
                filter: ergazomenoiIds.EnumerableToPropertyFilterValue())
        };

        // theseisIds is only part of the set when theseis are shown, so hidden theseis never
        // restrict the parent.
        if (IsTheseisVisible)
        {
            filters.Add(
                new PropertyFilter(
                    propertyName: "theseisIds",
                    filter: theseisIds.EnumerableToPropertyFilterValue()));
        }

        // Skipped when no parent handler is bound, so setup and cascades can call this freely.
        if (FiltersChanged.HasDelegate)
        {
            Console.WriteLine("BatchSettingFilters...");
            await FiltersChanged.InvokeAsync(filters.ToArray());
        }
    }


    #endregion Private Methods
}
