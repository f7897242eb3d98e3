/*
 * A routed, authorized Blazor page that creates or loads one AitisiAdeiasDto and exposes it, its
 * lookup lists and a set of display flags to the markup. OnInitializedAsync subscribes to
 * navigation, incoming notifications and the options-ready event of the app state service, then
 * runs InitializeComponent. InitializeComponent fetches enum and committee pairs, builds the unit
 * tree when the user may submit for others, and either starts a blank model for id 0 or loads the
 * stored one. A URL change to another numeric request id reruns the same initialization, guarded
 * by IsLoading. Model, the EditContext and the bool flags are shared state that later steps and
 * the markup read.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Extensions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using System.ComponentModel.DataAnnotations;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Sotsera.Blazor.Toaster;

using System.Linq;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio;
[Route("/Adeiologio/AitisiAdeias/{AitisiAdeiasId:int}")]
[Authorize]
[Layout(typeof(LayoutChooser))]
public partial class AitisiAdeias : ComponentBase, IDisposable
{
    /// <summary>
    /// Created only when a Model exists, and replaced on every initialization run, so it always
    /// wraps the current Model instance.
    /// </summary>
    EditContext _editContext;
    /// <summary>
    /// Reset on each InitializeComponent run to the first 100 items with empty filter and sort
    /// lists.
    /// </summary>
    SubsetRequest _subsetRequest;    

    [CascadingParameter]
    public AppFiltersStateStore AppFiltersStateStore { get; set; }

    [Parameter]
    public int AitisiAdeiasId { get; set; }
    [Inject]
    NotificationsSignalrService _notificationsService { get; set; }
    [Inject]
    NotificationHttpService _notificationHttpService { get; set; }
    [Inject]
    AitisiAdeiasHttpService _aitisiAdeiasHttpService { get; set; }
    [Inject]
    ErgazomenosProsopikoHttpService _ergazomenosHttpService { get; set; }
    [Inject]
    SymvasiHttpService _symvasiHttpService { get; set; }
    [Inject]
    EidosAdeiasHttpService _eidosAdeiasHttpService { get; set; }
    [Inject]
    ErgazomenoiEggrafaHttpService _ergazomenosEggrafaHttpService { get; set; }
    [Inject]
    PairsProsopikoHttpService _pairsHttpService { get; set; }
    [Inject]
    NavigationManager _navManager { get; set; }
    [Inject]
    public IProsopikoAppStateService _appStateSrv { get; set; }
    [Inject]    
    IToaster _toaster { get; set; }
    
	[Inject]
	OrganogrammaFiltersHttpService _organogrammaFiltersHttpService { get; set; }

    [Inject]
    IUserProfileHttpService _userProfileHttpService { get; set; }

    /// <summary>
    /// Maps the model's default id (0) to null in both directions: the getter returns null for a
    /// missing Model or id 0, and setting null stores 0. A set while Model is null is silently
    /// ignored.
    /// </summary>
    public int? ErgazomenosId
    {
        get
        {
            if (Model is not null && Model.ErgazomenosId != default)
            {
                return Model.ErgazomenosId;
            }

            return null;
        }
        set
        {
            if (Model is null)
            {
                return;
            }

            Model.ErgazomenosId = value.HasValue ? value.Value : default;
        }
    }

    /// <summary>
    /// Null before the first load, and stays null when GetById returns nothing for the route id.
    /// </summary>
    public AitisiAdeiasDto Model { get; set; }
    public ErgazomenosSnapshotDto ErgazomenosSnapshot { get; set; }
    public List<ThesiErgazomenouDto> TheseisErgazomenou { get; set; }
    public AitisiAdeiasNavigationParams AitisiAdeiasNavigationParams { get; set; }
    public List<EidosAdeiasDto> EidiAdeias { get; set; }
    public List<Pair<int, string>> KatastaseisAitisis { get; set; }
    public List<Pair<int, string>> KatastaseisYgeionomikisEpitropis { get; set; }
    public List<Pair<int, string>> YgeionomikesEpitropes { get; set; }
    public IDictionary<string, object> Dialogs { get; set; }
    public List<ErgazomenosEggrafoListDto> EggrafaAdeias { get; set; }
    public List<MazikiEnergeiaErrorDto> Errors { get; set; }
    public int? SelectedMonadaIdGiaProvoliApousion { get; set; }
    public bool IsLoading { get; set; }
    public bool ShouldReloadOriaAdeionTable { get; set; }
    public bool IsUserOwnsAitisi { get; set; }
    private bool IsDilosiAnaplirosisModalOpen { get; set; }
    public AnarrotikesInfo AnarrotikesInfo { get; set; }
    private UIOrganogrammaUserProfileInfoDto UserProfile { get; set; }
    public AitisiAdeiasDeleteDependenciesResponse DeleteAitisiArgs { get; set; }
    public FenraRo.AnthropinoDynamiko.DataCollections.NTree<MonadaMeErgazomenousDto> MonadesTree { get; set; }
    public int? ErgazomenosBeingImpostedId { get; set; }
    public bool IsUserAllowedEditEggrafaAitisis { get; set; }
    public bool TaOriaFainontaiSeEpipedoEtous => false == _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions.TaOriaAdeionErgazomenouMesaStinAitisiAdeiasApeikonizontaiStinImerominiaAitisis;

    private List<ReportMenuItem> AitisiReports { get; set; }
    /// <summary>
    /// Rebuilt on every read, so IsVisible reflects the current user and the current Model state; a
    /// null Model hides the item because the null-conditional comparison is false.
    /// </summary>
    private List<ActionMenuItem> Actions =>
        new()
        {
            new ActionMenuItem()
            {
                Section = "Αναδόμηση Εγκρίσεων Αδειών",
                IsVisible = _appStateSrv.User.IsAdminOrYpeythynosAdeion() && Model?.KatastasiAitisis == KatastasiAitisis.Ekkremis,
                OnItemClicked = async (object o) =>
                {
                    await OnAnadomisiEgkriseonClicked();
                },
                ExtraInfo =
                    @"<p>
Θα διαγράψει τις γραμμές Εγκρίσεων οι οποίες είναι σε κατάσταση 'Σε Αναμονή'
και θα τις δημιουργήσει εκ νέου με βάση τις ισχύουσες Ρυθμίσεις Εγκρίσεων. <br />
Το σύστημα των Ειδοποιήσεων ΔΕΝ ενεργοποιείται με την Ενέργεια αυτή.
</p>"
            }
        };
    /// <summary>
    /// Handlers are attached before the first load, so a navigation or notification arriving during
    /// InitializeComponent is already handled. UserProfile is copied once here and not refreshed on
    /// reloads.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        _navManager.LocationChanged += OnNavigateToOtherAitisiAdeias;
        _notificationsService.NewNotificationAddedReceived += _OnIncomingNotification;
        // Subscribed through an anonymous lambda, so this handler cannot be removed by reference
        // the way the other two are in Dispose.
        _appStateSrv.OnFrontEndOptionsReady += async () =>
        {
            await _OnFrontEndOptionsReady();
        };
        UserProfile = _appStateSrv.UserProfile;

        await InitializeComponent();
    }

    /// <summary>
    /// Runs when options arrive after the page has started. It needs the user, the options and
    /// AdeiesOptions; otherwise it only re-renders. For submit-for-others users a missing
    /// OrganogrammaId shows a toast and returns without SetUIVariables or StateHasChanged. The tree
    /// is requested for DateTime.Now.
    /// </summary>
    private async Task _OnFrontEndOptionsReady()
    {
        if (_appStateSrv.User is not null && _appStateSrv.ProsopikoFrontEndOptions is not null && _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions is not null)
        {
            if(_appStateSrv.User.IsSubmitAitiseisForOthersEnabled())
            {
                if (_appStateSrv.ProsopikoFrontEndOptions.OrganogrammaId is null)
                {
                    _toaster.Error("Πρέπει να Ρυθμίσετε το OrganogrammaId με το οποίο Λειτουργεί η Εφαρμογή στις Ρυθμίσεις Εφαρμογής");
                    return;
                }

                MonadesTree = await _organogrammaFiltersHttpService.GetTreeMonadesFrontendCached(DateTime.Now, _appStateSrv.ProsopikoFrontEndOptions.OrganogrammaId);
                ErgazomenoiWhenUserHasPermissionToSubmitForOthers = _appStateSrv.User.GetChristesPouMporeiNaYpoditheiOAitontasGiaAitisiAdeias(MonadesTree);
            }
            
			SetUIVariables();            
        }

        StateHasChanged();
    }

    /// <summary>
    /// Steps run in a fixed order: reset state, set IsLoading, fetch the three pair lists one after
    /// another, then the tree. A missing OrganogrammaId returns early, before Model is set and with
    /// IsLoading still true. Id 0 builds a model whose CreationTime is truncated to the minute
    /// (10:42:37 becomes 10:42:00) and, for users who submit only for themselves, assigns their
    /// employee. Any other id loads by id, navigating to /Adeiologio when nothing returns.
    /// IsUserOwnsAitisi is true for the same employee or any submit-for-others user. EditContext
    /// and SetUIVariables need a Model.
    /// </summary>
    public async Task InitializeComponent()
    {
        _subsetRequest = new SubsetRequest
        {
            StartIndex = 0,
            Length = 100,
            Filters = new List<PropertyFilter>(),
            Sorts = new List<PropertySort>(),
        };
        _InitializeConfirmationDialogs();
        _ReceiveNavigationWithExtraQueryParams();

        IsLoading = true;

        KatastaseisAitisis = await _pairsHttpService.GetEnumPairs("KatastasiAitisis");
        KatastaseisYgeionomikisEpitropis = await _pairsHttpService.GetEnumPairs("KatastasiYgeionomikisEpitropisAitisis");
        YgeionomikesEpitropes = await _pairsHttpService.GetYgeionomikesEpitropes();

        if (_appStateSrv.ProsopikoFrontEndOptions is not null && _appStateSrv.User.IsSubmitAitiseisForOthersEnabled())
        {
            if (_appStateSrv.ProsopikoFrontEndOptions.OrganogrammaId is null)
            {
                _toaster.Error("Πρέπει να Ρυθμίσετε το OrganogrammaId με το οποίο Λειτουργεί η Εφαρμογή στις Ρυθμίσεις Εφαρμογής");
                return;
            }

            MonadesTree = await _organogrammaFiltersHttpService.GetTreeMonadesFrontendCached(DateTime.Now, _appStateSrv.ProsopikoFrontEndOptions.OrganogrammaId.Value);
            ErgazomenoiWhenUserHasPermissionToSubmitForOthers = _appStateSrv.User.GetChristesPouMporeiNaYpoditheiOAitontasGiaAitisiAdeias(MonadesTree);
        }

        if (AitisiAdeiasId == 0)
        {
            var now = DateTime.Now;
            var iso8601 = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0, now.Kind);
            Model = new AitisiAdeiasDto
            {
                CreationTime = iso8601,
                KatastasiAitisis = default,
            };

            if (!_appStateSrv.User.IsSubmitAitiseisForOthersEnabled())
            {
                await _AssignErgazomenosGiaNeaAitisi();
            }
        }
        else
        {
            Model = await _aitisiAdeiasHttpService.GetById(AitisiAdeiasId);
            if(Model is null)
            {
                _navManager.NavigateTo("/Adeiologio", false, false);
            }
            else
            {
                await _ClearUnreadNotificationsOfUser();

                await OnErgazomenosSelectedChanged(Model.ErgazomenosId);

                await _loadEggrafaAdeias();
            }    
        }

        IsUserOwnsAitisi = ErgazomenosId == _appStateSrv.User.ErgazomenosId || _appStateSrv.User.IsSubmitAitiseisForOthersEnabled();

        _InitializeReports();

        if (Model is not null)
        {
			_editContext = new EditContext(Model);
			if (_appStateSrv.User is not null && _appStateSrv.ProsopikoFrontEndOptions is not null && _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions is not null)
			{
				SetUIVariables();
			}
		}
      
        IsLoading = false;
    }

    /// <summary>
    /// Chooses a layout from the entry count: fewer than 3 sets the below flag, 3 to 7 sets the
    /// full-width flag, 8 or more sets neither. With 5 entries, below is false and full width is
    /// true.
    /// </summary>
    public void OnOriaTableCreated(OriaAdeionErgazomenouResponse oriaResponse)
    {
        ShowStoixeiaYgeionomikisEpitropisBelowOriaErgazomenou = oriaResponse.Oria.Count() < 3;
        ShowStoixeiaYgeionomikisEpitropisFullWidth = oriaResponse.Oria.Count() >= 3 && oriaResponse.Oria?.Count() < 8;
        AnarrotikesInfo = new AnarrotikesInfo
        {
            SynoloImeronAll = oriaResponse.OlesOiDikaioumenesImeresAnarrotikon,
            SynoloImeronEtous = oriaResponse.DikaioumenesAnarrotikesImeresEtous
        };
    }
	/// <summary>
	/// Documents are fetched by the route id, so a new request (id 0) asks for those of id 0.
	/// The service has no call of its own for a request's documents; the page's subset loader
	/// (SetEggrafaAitisisErgazomenou, filtered by the "Adeia-{Id}" domain type) does the fetching.
	/// </summary>
	async Task _loadEggrafaAdeias()
	{
		// Without a Model the list is reset to empty instead of being fetched.
		if (Model is null)
		{
			EggrafaAdeias = new();
			return;
		}
		await SetEggrafaAitisisErgazomenou();
	}
	/// <summary>
	/// Detaches the navigation and notification handlers attached in OnInitializedAsync, so neither
	/// fires for this instance after removal.
	/// </summary>
	public void Dispose()
    {
        _navManager.LocationChanged -= OnNavigateToOtherAitisiAdeias;
        _notificationsService.NewNotificationAddedReceived -= _OnIncomingNotification;
    }

    /// <summary>
    /// Rebuilt on every run; any key TryGetQueryString does not return leaves that property at its
    /// default.
    /// </summary>
    void _ReceiveNavigationWithExtraQueryParams()
    {
        AitisiAdeiasNavigationParams = new();
        if (_navManager.TryGetQueryString<DateTime>("Date", out var date))
        {
            AitisiAdeiasNavigationParams.Date = date;
        }

        if (_navManager.TryGetQueryString<int>("ErgazomenosId", out var ergazomenosId))
        {
            AitisiAdeiasNavigationParams.ErgazomenosId = ergazomenosId;
            // Model has not been assigned for this run yet, so the setter writes to the previous
            // Model or, on the first run, drops the value; AitisiAdeiasNavigationParams keeps it.
            ErgazomenosId = ergazomenosId;
        }

        if (_navManager.TryGetQueryString<bool>("Oligoori", out var oligoori))
        {
            AitisiAdeiasNavigationParams.Oligoori = oligoori;
        }
    }

    /// <summary>
    /// Handles every URL change while the component is alive, not only a change of request. Only a
    /// last path segment that parses as an int on this page's route reloads; other locations are
    /// ignored. The id is stored before the IsLoading check, so a navigation that arrives mid-load
    /// is not reloaded here.
    /// </summary>
    private async void OnNavigateToOtherAitisiAdeias(object sender, Microsoft.AspNetCore.Components.Routing.LocationChangedEventArgs e)
    {
        // For ".../Adeiologio/AitisiAdeias/42" the last segment "42" gives id 42 and a reload. A
        // URL ending in "42?Date=..." fails int.TryParse and is ignored, and the same id as the
        // current one still reloads.
        if (e.Location.Contains("/Adeiologio/AitisiAdeias/", StringComparison.OrdinalIgnoreCase) && int.TryParse(e.Location.Split("/").LastOrDefault(), out var id))
        {
            AitisiAdeiasId = id;
            if (IsLoading)
            {
                return;
            }

            IsLoading = true;

            StateHasChanged();
            // IsLoading is set and rendered before the 500 ms pause, so the loading state shows
            // and navigations arriving during the wait only store their id.
            await Task.Delay(500);

            await InitializeComponent();

            StateHasChanged();
        }
    }

    /// <summary>
    /// False when the app state service is null, because the null-conditional read yields null.
    /// </summary>
    public bool IsKioskMode => _appStateSrv?.UserLayout == UserLayout.KioskLayout;

    public bool IsEditEnabled { get; set; }

    public bool IsButtonsSectionVisible { get; set; }
    public bool IsAkirosiVisible { get; set; }
    public bool IsAnairesiAkirosisVisible { get; set; }
    public bool IsOlikiAnaklisiButtonVisible { get; set; }
    public bool IsStoixeiaAitisisVisible { get; set; }
    public bool IsOriaVisible { get; set; }
    public bool IsStoixeiaYgeionomikisEpitropisVisible { get; set; }
    /// <summary>
    /// Set together with the next flag only in OnOriaTableCreated; both stay false until that runs
    /// and for eight or more entries.
    /// </summary>
    public bool ShowStoixeiaYgeionomikisEpitropisFullWidth { get; set; }
    public bool ShowStoixeiaYgeionomikisEpitropisBelowOriaErgazomenou { get; set; }
    public bool PrepeiNaPaeiYgeionomikiProepilegmeno { get; set; }
    public bool IsSaveButtonVisible { get; set; }
    public bool IsDeleteButtonVisible { get; set; }
    public bool IsEkdosiApofasisButtonVisible { get; set; }
    public bool IsYpovoliButtonVisible { get; set; }
    public bool IsEgkiseisTableVisible { get; set; }
    public bool IsSxoliaAitisisEditEnabled { get; set; }
    public DateTime MinImerominiaDiastimatosApo { get; set; }
}
