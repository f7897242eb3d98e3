/*
 * Holds the client-side state of the Prosopiko app: the user, front-end options, selected
 * Ergodotis, modal flag, breadcrumb and return URL. The values kept in LocalContext are written to
 * local storage under one key after each setter. ReloadState reads them back and looks up the
 * selected Ergodotis again from a supplied list. Each setter raises a matching event so components
 * can react. Changing the selected Ergodotis also updates the Ergodotis header on HttpClient when
 * one has been assigned.
 */
using FenraRo.AnthropinoDynamiko.Activation;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.SignalR.Client;
using ILocalStorage = FenraRo.Blazor.NorlaVex.Services.ILocalStorage;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class ProsopikoAppStateService : IProsopikoAppStateService
{
    /// <summary>
    /// PersistState, ReloadState and ClearState all use this single storage entry.
    /// </summary>
    private const string LOCAL_STORAGE_STATE_KEY = "prosopiko-persisted-state";

    private readonly ILocalStorage _storage;

    private readonly CookieService _cookieService;

    /// <summary>
    /// Only this object is persisted, while User, the options and SelectedErgodotis stay in memory
    /// and are not written by PersistState.
    /// </summary>
    private LocalContext _localContext = new LocalContext();

    public event Action OnWindowModalActiveChange;
    public event Action OnBreadcrumbChange;
    public event Action OnIsUserAllowedInTheAppChange;
    public event Func<Task> OnAppUserChange;
    public event Func<Task> OnFrontEndOptionsReady;
    public event Action OnSelectedErgodotisIdChange;

    public UserLayout UserLayout { get; set; }

    public ProsopikoAppStateService(ILocalStorage storage, CookieService cookieService)
    {
        _storage = storage;
        _cookieService = cookieService;
    }

    public CrudHttpClient HttpClient { get; set; }

    /// <inheritdoc />
    public FrontEndOptions FrontEndOptions
    {
        get { return ProsopikoFrontEndOptions; }
        set
        {
            // Only a ProsopikoFrontEndOptions is accepted, and any other FrontEndOptions value is
            // ignored, leaving the previous options in place.
            if (value is ProsopikoFrontEndOptions prosopikoFrontEndOptions)
            {
                ProsopikoFrontEndOptions = prosopikoFrontEndOptions;
            }
        }
    }

    /// <inheritdoc />
    public ProsopikoFrontEndOptions ProsopikoFrontEndOptions { get; set; }

    /// <inheritdoc />
    public HrisAppActivationStatus HrisAppActivationStatus => FrontEndOptions?.HrisAppActivationStatus;

    /// <inheritdoc />
    public BlazorAppOptions BlazorAppOptions { get; set; }

    /// <inheritdoc />
    public bool IsUserAllowedInTheApp
    {
        get { return isUserAllowedInTheApp; }
        set
        {
            // Every assignment raises the event, even when the value does not change.
            isUserAllowedInTheApp = value;
            OnIsUserAllowedInTheAppChange?.Invoke();
        }
    }

    /// <inheritdoc />
    public bool WindowModalIsActive => _localContext.WindowModalIsActive;

    /// <inheritdoc />
    public IEnumerable<BreadcrumbItemViewModel> Breadcrumb => _localContext.Breadcrumb;
    private bool isUserAllowedInTheApp;

    /// <inheritdoc />
    public AppUserFullInfoDto User { get; set; }

    /// <inheritdoc />
    public UIOrganogrammaUserProfileInfoDto UserProfile { get; set; }

    public string ReturnUrl => _localContext.ReturnUrl;

    /// <inheritdoc />
    public ErgodotisPlainDto SelectedErgodotis { get; set; }

    /// <inheritdoc />
    public int SelectedErgodotisId => _localContext.SelectedErgodotisId;

    public ErgodotisDto SelectedErgodotisDto { get; set; }

    /// <inheritdoc />
    public void SetReturnUrl(string returnUrl)
    {
        // A null or empty returnUrl is ignored, so the previous return URL stays.
        if (!string.IsNullOrEmpty(returnUrl))
        {
            if (returnUrl == null)
            {
                throw new ArgumentNullException(nameof(returnUrl));
            }

            _localContext.ReturnUrl = returnUrl;
            PersistState();
        }
    }

    /// <inheritdoc />
    public void SetUser(AppUserFullInfoDto loggedUserProfileInfo)
    {
        if (loggedUserProfileInfo == null)
        {
            throw new ArgumentNullException(nameof(loggedUserProfileInfo));
        }

        User = loggedUserProfileInfo;
        // UserProfile is set only when the user is also a UIOrganogrammaUserProfileInfoDto.
        // Otherwise it keeps its previous value.
        if (loggedUserProfileInfo is UIOrganogrammaUserProfileInfoDto userUi)
        {
            UserProfile = userUi;
        }

        // Invoke starts the handlers without awaiting the returned Task, so PersistState runs
        // right after.
        OnAppUserChange?.Invoke();
        PersistState();
    }
    public void SetFrontEndOptionsReady()
    {
        OnFrontEndOptionsReady?.Invoke();
        PersistState();
    }    

    /// <inheritdoc />
    public void SetSelectedErgodotis(ErgodotisPlainDto selectedErgodotis)
    {
        // A null selection stores id 0. For example, clearing the selection sends 0 through
        // SetErgodotisHeader.
        _localContext.SelectedErgodotisId = selectedErgodotis?.Id ?? 0;
        SelectedErgodotis = selectedErgodotis;

        if (HttpClient != null)
        {
            HttpClient.SetErgodotisHeader(SelectedErgodotisId);
        }

        OnSelectedErgodotisIdChange?.Invoke();
        PersistState();
    }

    /// <inheritdoc />
    public void SetWindowModal(bool showModal)
    {
        _localContext.WindowModalIsActive = showModal;
        OnWindowModalActiveChange?.Invoke();
        PersistState();
    }

    /// <inheritdoc />
    public void SetBreadcrumb(params BreadcrumbItemViewModel[] breadcrumb)
    {
        _localContext.Breadcrumb = breadcrumb ?? throw new ArgumentNullException(nameof(breadcrumb));
        OnBreadcrumbChange?.Invoke();
        PersistState();
    }

    /// <inheritdoc />
    public async Task ReloadState(List<ErgodotisPlainDto> ergodotes)
    {
        var context = await _storage.GetItemAsync<LocalContext>(LOCAL_STORAGE_STATE_KEY);
        // The user layout is read from the cookie whether or not a stored context exists.
        UserLayout = await _cookieService.GetUserLayoutValue();

        if (context != null)
        {
            _localContext = context;
            // Only the id is kept in storage, so the full object is looked up in ergodotes. If the
            // id is not in the list, SelectedErgodotis becomes null while the id stays.
            SelectedErgodotis = ergodotes.FirstOrDefault(e => e.Id == SelectedErgodotisId);
            if (HttpClient != null)
            {
                HttpClient.SetErgodotisHeader(SelectedErgodotisId);
            }
        }
    }

    /// <inheritdoc />
    public void PersistState()
    {
        _storage.SetItem(LOCAL_STORAGE_STATE_KEY, _localContext);
    }

    /// <inheritdoc />
    public void ClearState()
    {
        // Only the stored copy is removed. The in-memory context and properties keep their values
        // until they are replaced.
        _storage.RemoveItem(LOCAL_STORAGE_STATE_KEY);
    }
}
