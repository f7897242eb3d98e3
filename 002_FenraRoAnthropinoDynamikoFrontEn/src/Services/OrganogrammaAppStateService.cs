/*
 * Keeps the front-end session state: user, profile, selected ergodotis, modal flag, breadcrumb and
 * front-end options. The modal flag, breadcrumb, return URL and selected id live in a LocalContext
 * object, which is written to local storage under one key after each setter and read back by
 * ReloadState. The user, profile, options and selected entity object are held only in memory. Each
 * Set method updates state, raises its matching event so subscribers can react, then persists.
 * After a page load, ReloadState must run before the persisted values reflect what was stored.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Activation;
using ILocalStorage = FenraRo.Blazor.NorlaVex.Services.ILocalStorage;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using System.Linq;
using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
public class OrganogrammaAppStateService : IOrganogrammaAppStateService
{
    /// <summary>
    /// PersistState, ReloadState and ClearState all use this key, so changing it leaves earlier
    /// stored state unread.
    /// </summary>
    private const string LOCAL_STORAGE_STATE_KEY = "prosopiko-persisted-state";
    private readonly ILocalStorage _storage;

    public event Action OnWindowModalActiveChange;
    public event Action OnBreadcrumbChange;
    public event Action OnIsUserAllowedInTheAppChange;
    public event Func<Task> OnAppUserChange;
    public event Func<Task> OnFrontEndOptionsReady;
    public event Action OnSelectedErgodotisIdChange;

    private bool isUserAllowedInTheApp;
    private readonly CookieService _cookieService;
    public UserLayout UserLayout { get; set; }
    /// <summary>
    /// Starts with defaults so the getters work before ReloadState, which replaces the whole
    /// object.
    /// </summary>
    private LocalContext _localContext = new LocalContext();

    public OrganogrammaAppStateService(
        ILocalStorage storage,
        CookieService cookieService
        )
    {
        _storage = storage;
        _cookieService = cookieService;
    }


    public FrontEndOptions FrontEndOptions { get; set; }

    /// <summary>
    /// Null whenever FrontEndOptions has not been assigned.
    /// </summary>
    public HrisAppActivationStatus HrisAppActivationStatus => FrontEndOptions?.HrisAppActivationStatus;

    /// <summary>
    /// The setter raises the event on every assignment, even when the value is unchanged.
    /// </summary>
    public bool IsUserAllowedInTheApp
    {
        get => isUserAllowedInTheApp;
        set
        {
            isUserAllowedInTheApp = value;
            OnIsUserAllowedInTheAppChange?.Invoke();
        }
    }

    public bool WindowModalIsActive => _localContext.WindowModalIsActive;

    public IEnumerable<BreadcrumbItemViewModel> Breadcrumb => _localContext.Breadcrumb;

    public AppUserFullInfoDto User { get; set; }
    public UIOrganogrammaUserProfileInfoDto UserProfile { get; set; }

    public string ReturnUrl => _localContext.ReturnUrl;

    public int SelectedErgodotisId => _localContext.SelectedErgodotisId;
    public ErgodotisPlainDto SelectedErgodotis { get; set; }

    public void SetReturnUrl(string returnUrl)
    {
        if (!string.IsNullOrEmpty(returnUrl) && returnUrl == null)
        {
            throw new ArgumentNullException(nameof(returnUrl));
        }
    }

    public void SetUser(AppUserFullInfoDto loggedUserProfileInfo)
    {
        if (loggedUserProfileInfo == null)
        {
            throw new ArgumentNullException(nameof(loggedUserProfileInfo));
        }

        User = loggedUserProfileInfo;
        // UserProfile changes only when the argument is the derived profile type; otherwise the
        // earlier profile stays.
        if(loggedUserProfileInfo is UIOrganogrammaUserProfileInfoDto organogrammaUserProfileInfoDto)
            UserProfile = organogrammaUserProfileInfoDto;

        // The returned task is not awaited, so asynchronous handlers keep running while
        // PersistState follows.
        OnAppUserChange?.Invoke();
        PersistState();
    }

    /// <summary>
    /// Persists the local context even though this method changes nothing in it.
    /// </summary>
    public void SetFrontEndOptionsReady()
    {
        OnFrontEndOptionsReady?.Invoke();
        PersistState();
    }

    public void SetSelectedErgodotis(ErgodotisPlainDto selectedErgodotis)
    {
        // A null selection stores id 0, so SelectedErgodotisId reads 0 and SelectedErgodotis is
        // null.
        _localContext.SelectedErgodotisId = selectedErgodotis?.Id ?? 0;
        SelectedErgodotis = selectedErgodotis;
        OnSelectedErgodotisIdChange?.Invoke();
        PersistState();
    }

    public void SetWindowModal(bool showModal)
    {
        _localContext.WindowModalIsActive = showModal;
        OnWindowModalActiveChange?.Invoke();
        PersistState();
    }

    /// <summary>
    /// With params, a call with no arguments passes an empty array and clears the breadcrumb, while
    /// an explicit null throws.
    /// </summary>
    public void SetBreadcrumb(params BreadcrumbItemViewModel[] breadcrumb)
    {
        if (breadcrumb == null)
        {
            throw new ArgumentNullException(nameof(breadcrumb));
        }

        _localContext.Breadcrumb = breadcrumb;
        OnBreadcrumbChange?.Invoke();
        PersistState();
    }

    public async Task ReloadState(List<ErgodotisPlainDto> ergodotes)
    {
        var context = await _storage.GetItemAsync<LocalContext>(LOCAL_STORAGE_STATE_KEY);
        UserLayout = await _cookieService.GetUserLayoutValue();


        // When nothing is loaded, the in-memory context and SelectedErgodotis are left as they
        // were.
        if (context != null)
        {
            _localContext = context;
            // The object is re-resolved from the given list by the stored id; a null list or an id
            // not in it yields null.
            SelectedErgodotis = ergodotes?.FirstOrDefault(e => e.Id == SelectedErgodotisId);
        }
    }

    public void PersistState()
    {
        _storage.SetItem(LOCAL_STORAGE_STATE_KEY, _localContext);
    }

    public void ClearState()
    {
        // Only the stored copy is removed; the in-memory context and properties keep their values.
        _storage.RemoveItem(LOCAL_STORAGE_STATE_KEY);
    }
}
