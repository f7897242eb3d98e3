/*
 * Holds the app's client-side session state and raises change events for it, with part of it kept
 * in browser local storage. Selected ergodotis id, modal flag, breadcrumb and return URL live in a
 * LocalContext that each setter saves through PersistState and ReloadState reads back. User,
 * profile, options and the HttpClient stay in memory only. Setters update state, fire their event
 * and then persist. Selecting an ergodotis also pushes its id into the HttpClient header whenever
 * a client is assigned.
 */
using FenraRo.AnthropinoDynamiko.Activation;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using ILocalStorage = FenraRo.Blazor.NorlaVex.Services.ILocalStorage;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
public class MisthodosiaAppStateService : IMisthodosiaAppStateService
{
    /// <summary>
    /// Storage key for the serialized LocalContext: PersistState writes it, ReloadState reads it
    /// and ClearState removes it.
    /// </summary>
    private const string LOCAL_STORAGE_STATE_KEY = "prosopiko-persisted-state";

    private readonly ILocalStorage _storage;
    private readonly ILogger _logger;
    private readonly CookieService _cookieService;


    //LocalContext
    private LocalContext _localContext = new LocalContext();

    public event Action OnWindowModalActiveChange;
    public event Action OnBreadcrumbChange;
    public event Action OnIsUserAllowedInTheAppChange;
    public event Func<Task> OnAppUserChange;
    public event Func<Task> OnFrontEndOptionsReady;
    public event Action OnSelectedErgodotisIdChange;

    public MisthodosiaAppStateService
    (
        ILocalStorage storage,
        CookieService cookieService,
        ILogger<MisthodosiaAppStateService> logger
    )
    {
        this._storage = storage;
        this._cookieService = cookieService;
        this._logger = logger;
    }

    public CrudHttpClient HttpClient
    {
        set;
        get;
    }

    public UserLayout UserLayout { get; set; }

    /// <summary>
    /// The setter keeps only a MisthodosiaFrontEndOptions instance, and any other type or null is
    /// ignored, so the getter keeps returning the previous options.
    /// </summary>
    public FrontEndOptions FrontEndOptions
    {
        get
        {
            return this.MisthodosiaFrontEndOptions;
        }
        set
        {
            if (value is MisthodosiaFrontEndOptions)
            {
                this.MisthodosiaFrontEndOptions = value as MisthodosiaFrontEndOptions;
            }

        }
    }

    /// <summary>
    /// Same rule as FrontEndOptions: both properties read and write the single
    /// MisthodosiaFrontEndOptions value.
    /// </summary>
    public ProsopikoFrontEndOptions ProsopikoFrontEndOptions
    {
        get
        {
            return this.MisthodosiaFrontEndOptions;
        }
        set
        {
            if (value is MisthodosiaFrontEndOptions)
            {
                this.MisthodosiaFrontEndOptions = value as MisthodosiaFrontEndOptions;
            }

        }
    }

    public MisthodosiaFrontEndOptions MisthodosiaFrontEndOptions { get; set; }

    /// <summary>
    /// Null until options have been assigned.
    /// </summary>
    public HrisAppActivationStatus HrisAppActivationStatus { get => this.MisthodosiaFrontEndOptions?.HrisAppActivationStatus; }

    private bool isUserAllowedInTheApp;

    public int SelectedErgodotisId
    {
        get { return _localContext.SelectedErgodotisId; }
    }

    public ErgodotisPlainDto SelectedErgodotis { get; set; }

    public bool IsUserAllowedInTheApp
    {
        get
        {
            return this.isUserAllowedInTheApp;
        }
        set
        {
            this.isUserAllowedInTheApp = value;

            OnIsUserAllowedInTheAppChange?.Invoke();
        }
    }

    public bool WindowModalIsActive
    {
        get { return _localContext.WindowModalIsActive; }
    }

    public IEnumerable<BreadcrumbItemViewModel> Breadcrumb
    {
        get { return _localContext.Breadcrumb; }
    }

    public AppUserFullInfoDto User { get; set; }

    public UIOrganogrammaUserProfileInfoDto UserProfile { get; set; }

    public string ReturnUrl
    {
        get { return _localContext.ReturnUrl; }
    }

    /// <summary>
    /// A null or empty URL is ignored and the stored return URL stays as it was.
    /// </summary>
    public void SetReturnUrl(string returnUrl)
    {
        if (!string.IsNullOrEmpty(returnUrl))
        {
            _localContext.ReturnUrl = returnUrl ?? throw new ArgumentNullException(nameof(returnUrl));
            PersistState();
        }
    }

    public void SetUser(AppUserFullInfoDto loggedUserProfileInfo)
    {
        this.User = loggedUserProfileInfo ?? throw new ArgumentNullException(nameof(loggedUserProfileInfo));

        if (loggedUserProfileInfo is UIOrganogrammaUserProfileInfoDto)
        {
            this.UserProfile = loggedUserProfileInfo as UIOrganogrammaUserProfileInfoDto;
        }

        // Handlers return a Task that is not awaited. Nothing is persisted here: the user lives in
        // memory, and at start it is set before ReloadState reads the stored context back.
        OnAppUserChange?.Invoke();
    }

    /// <summary>
    /// Handlers are invoked without awaiting their tasks. The context is then saved even though the
    /// options themselves are not part of it.
    /// </summary>
    public void SetFrontEndOptionsReady()
    {
        OnFrontEndOptionsReady?.Invoke();
        PersistState();
    }

    public void SetSelectedErgodotis(ErgodotisPlainDto selectedErgodotis)
    {
        // A null selection stores id 0, so SelectedErgodotisId reads 0 afterwards.
        this._localContext.SelectedErgodotisId = selectedErgodotis?.Id ?? 0;
        this.SelectedErgodotis = selectedErgodotis;

        // With no client assigned yet, no header is set here, and ReloadState or a later selection
        // sets it once a client exists.
        if (this.HttpClient != null)
        {
            this.HttpClient.SetErgodotisHeader(this.SelectedErgodotisId);
        }

        OnSelectedErgodotisIdChange?.Invoke();
        PersistState();
    }

    public void SetWindowModal(bool showModal)
    {
        this._localContext.WindowModalIsActive = showModal;
        OnWindowModalActiveChange?.Invoke();
        PersistState();
    }

    public void SetBreadcrumb(params BreadcrumbItemViewModel[] breadcrumb)
    {
        this._localContext.Breadcrumb = breadcrumb ?? throw new ArgumentNullException(nameof(breadcrumb));
        OnBreadcrumbChange?.Invoke();
        PersistState();
    }

    public async Task ReloadState
    (
        List<ErgodotisPlainDto> ergodotes
    )
    {
        // Returns null when nothing has been stored under the key.
        LocalContext context = await this._storage.GetItemAsync<LocalContext>(LOCAL_STORAGE_STATE_KEY, null);
        this.UserLayout = await _cookieService.GetUserLayoutValue();

        // With no stored context the in-memory context stays as it is, but UserLayout has already
        // been refreshed from the cookie.
        if (context != null)
        {
            _localContext = context;

            // The DTO is looked up by the restored id, for example a stored id 7 missing from the
            // list leaves SelectedErgodotis null while SelectedErgodotisId still reads 7, and a
            // null list gives null too.
            SelectedErgodotis = ergodotes?.FirstOrDefault(e => e.Id == SelectedErgodotisId);

            if (this.HttpClient != null)
            {
                this.HttpClient.SetErgodotisHeader(this.SelectedErgodotisId);
            }
        }
    }

    public void PersistState()
    {
        _logger.LogDebug($"PersistState -- {this._localContext.SelectedErgodotisId}");
        // Writes the whole context each time, overwriting any earlier entry under the key.
        this._storage.SetItem(LOCAL_STORAGE_STATE_KEY, _localContext);
    }

    public void ClearState()
    {
        // Only the stored copy is removed, and the in-memory context and its getters keep their
        // current values.
        this._storage.RemoveItem(LOCAL_STORAGE_STATE_KEY);
    }
}
