/*
 * Holds the client-side application state in a private LocalContext (modal flag, breadcrumb,
 * logged-in user, return URL) and saves it to local storage under one key. Each Set method updates
 * the context, raises the matching event where one exists, and then writes the whole context back.
 * ReloadState replaces the in-memory context from storage, so it has to run before the getters
 * show a previous session; ClearState removes only the stored copy. FrontEndOptions,
 * AppVersionInfo and IsUserAllowedInTheApp live outside LocalContext and are never persisted.
 */
using FenraRo.Finance.Core.Abstractions.Options;
using FenraRo.Finance.FrontEnd.ViewModels;
using BreadcrumbItemViewModel = FenraRo.Blazor.NorlaVex.Models.BreadcrumbItemViewModel;
using FenraRo.Finance.FrontEnd.Services.Http;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;
using FenraRo.Core.Models;

namespace FenraRo.Finance.FrontEnd.Services.Data
{
	public class AppStateService
	{
		private const string LOCAL_STORAGE_STATE_KEY = "finance-persisted-state";

		private readonly ILocalStorage _storage;

		#region public properties

		public FrontEndOptions FrontEndOptions { get; set; }

		public VersionInfoDto AppVersionInfo { get; set; }

		private bool isUserAllowedInTheApp;

		/// <summary>
		/// The setter raises OnIsUserAllowedInTheAppChange on every assignment, even when the value
		/// does not change.
		/// </summary>
		public bool IsUserAllowedInTheApp
		{
			get => this.isUserAllowedInTheApp;
			set
			{
				this.isUserAllowedInTheApp = value;
				OnIsUserAllowedInTheAppChange?.Invoke();
			}
		}

		public bool WindowModalIsActive
		{
			get => this._localContext.WindowModalIsActive;
		}

		public IEnumerable<BreadcrumbItemViewModel> Breadcrumb
		{
			get => this._localContext.Breadcrumb;
		}

		public AppUserDto User
		{
			get => this._localContext.User;
		}

		public string ReturnUrl
		{
			get => this._localContext.ReturnUrl;
		}

		#endregion

		#region Events

		/// <summary>
		/// Event raised when the modal dialog is shown or hided.
		/// </summary>
		public event Action OnWindowModalActiveChange;

		/// <summary>
		/// Event raised when breadcrumb is re-assigned.
		/// </summary>
		public event Action OnBreadcrumbChange;

		public event Action OnIsUserAllowedInTheAppChange;

		public event Action OnAppUserChange;

		#endregion

		public AppStateService(ILocalStorage storage)
		{
			this._storage = storage;
		}

		#region public methods

		/// <summary>
		/// A null or empty returnUrl is ignored: the stored value stays as it was, nothing is
		/// persisted, and no event is raised.
		/// </summary>
		public void SetReturnUrl(string returnUrl)
		{
			if (!string.IsNullOrEmpty(returnUrl))
			{
				// -- update _localContext
				this._localContext.ReturnUrl = returnUrl ?? throw new ArgumentNullException(nameof(returnUrl));
				this.PersistState();
			}
		}

		/// <summary>
		/// A null user throws before the context changes; OnAppUserChange handlers run before the
		/// state is written to storage.
		/// </summary>
		public void SetUser(AppUserDto loggedUser)
		{
			// -- update _localContext
			this._localContext.User = loggedUser ?? throw new ArgumentNullException(nameof(loggedUser));

			this.OnAppUserChange?.Invoke();

			this.PersistState();
		}		

		public void SetWindowModal(bool showModal)
		{
			// -- update _localContext
			this._localContext.WindowModalIsActive = showModal;

			// -- raise event
			OnWindowModalActiveChange?.Invoke();

			// -- persist app state
			this.PersistState();
		}

		/// <summary>
		/// Called with no arguments, params yields an empty array and clears the breadcrumb; only
		/// an explicit null throws.
		/// </summary>
		public void SetBreadcrumb(params BreadcrumbItemViewModel[] breadcrumb)
		{
			// -- update _localContext
			this._localContext.Breadcrumb = breadcrumb ?? throw new ArgumentNullException(nameof(breadcrumb));

			// -- raise event
			OnBreadcrumbChange?.Invoke();

			// -- persist app state
			this.PersistState();
		}

		/// <summary>
		/// A missing stored entry leaves the current context in place. No events are raised here,
		/// so components must read the properties again after this completes.
		/// </summary>
		public async Task ReloadState()
		{
			LocalContext localContext = await this._storage.GetItemAsync<LocalContext>(LOCAL_STORAGE_STATE_KEY);
			if (localContext != null)
			{
				this._localContext = localContext;
			}
		}

		public void PersistState()
		{
			this._storage.SetItem(LOCAL_STORAGE_STATE_KEY, this._localContext);
		}

		/// <summary>
		/// The in-memory context keeps its values, and the next Set call writes them back to
		/// storage.
		/// </summary>
		public void ClearState()
		{
			this._storage.RemoveItem(LOCAL_STORAGE_STATE_KEY);
		}

		#endregion

		#region internal view model

		private class LocalContext
		{
			public LocalContext()
			{
				this.WindowModalIsActive = false;
				this.Breadcrumb = Enumerable.Empty<BreadcrumbItemViewModel>();
			}

			public bool WindowModalIsActive { get; set; }

			public AppUserDto User { get; set; }

			public string ReturnUrl { get; set; }

			public IEnumerable<BreadcrumbItemViewModel> Breadcrumb { get; set; }
		}

		/// <summary>
		/// Created up front so the getters work before ReloadState runs; User and ReturnUrl stay
		/// null until they are set.
		/// </summary>
		private LocalContext _localContext = new LocalContext();

		#endregion
	}
}
