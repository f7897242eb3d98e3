/*
 * Builds the app's root render tree in code. The tree is a chain of wrapper components around the
 * authentication cascade, a router over this and two other assemblies, a session-expiry banner and
 * modal, and a toast host. OnInitializedAsync resolves the authentication state and either hands
 * it to the auth state service or waits for a later change. It also lets that service trigger
 * re-renders and preloads the Monades and TreeMonades data for today. Only after it ends does
 * userLoaded let the router and toast host render. Dispose removes the event handlers that
 * initialization may have added.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Shared.Auth;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Auth;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.Core.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Sotsera.Blazor.Toaster;
using System;
using System.Reflection;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp
{
    /// <summary>
    /// The component implements IDisposable, so Blazor calls Dispose when it is removed. That
    /// detaches the handlers subscribed in OnInitializedAsync.
    /// </summary>
    public class App : ComponentBase, IDisposable
    {
        [Inject] public ILogger<App> Logger { get; set; }
        /// <summary>
        /// The = default! only silences nullable warnings; the injector assigns these properties
        /// before OnInitializedAsync runs.
        /// </summary>
        [Inject] public CrudHttpClient HttpClient { get; set; } = default!;
        [Inject] public AuthenticationStateProvider AuthStateProvider { get; set; } = default!;
        [Inject] public IMisthodosiaAppStateService AppStateSrv { get; set; } = default!;
        [Inject] public IAuthStateService AuthStateSrv { get; set; } = default!;
        /// <summary>
        /// Read only by ShowNotification; the ToastContainer rendered in RenderRouter is where
        /// these toasts appear.
        /// </summary>
        [Inject] private IToaster _toaster { get; set; }
        [Inject] public HostAuthenticationStateProvider HostAuthenticationStateProvider { get; set; } = default!;
        /// <summary>
        /// Supplies the Monades data that OnInitializedAsync loads before any page is routed.
        /// </summary>
        [Inject] private OrganogrammaFiltersHttpService _organogrammaFiltersHttpService { get; set; }





        // Load additional assemblies from other projects at, runtime so Blazor will scan them for routable components (@page directive)
        private Assembly[] AdditionalAssemblies = new[] { typeof(
           RegisterServices).Assembly,
            typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.RegisterServices).Assembly,
            typeof(FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.RegisterServices).Assembly

        };

        // The routes are shown once the signed-in user is set (or the visitor is known), so that a
        // page opened at its own address finds the user in the app state.
        private bool userLoaded;

        /// <summary>
        /// Every step sits inside the try, so a failure in the authentication lookup or the preload
        /// is reported and the method still runs on to set userLoaded.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            try
            {
                Logger.LogInformation("App is Initializing.....");

                // This await lets Blazor render once with userLoaded still false, so the wrappers
                // and token overlays appear before any route does.
                var authState = await AuthStateProvider.GetAuthenticationStateAsync();
                if (authState.User.Identity.IsAuthenticated)
                {
                    Logger.LogInformation("IsAuthenticated.....");
          
                    // No change handler is added on this branch, so the removal in Dispose leaves
                    // the event unchanged.
                    await AuthStateSrv.OnAuthenticationStateChangedAsync(authState);
                }
                else
                {
                    Logger.LogInformation("Not IsAuthenticated.....");

                    // Only an anonymous start waits for a later change. Each later authentication
                    // change is then forwarded to the auth state service through
                    // _OnAuthenticationStateChanged.
                    AuthStateProvider.AuthenticationStateChanged += _OnAuthenticationStateChanged;
                }

                // Lets the auth state service force a re-render. This re-reads TokenIsNearToExpire
                // and TokenExpired in RenderAppContent.
                AuthStateSrv.OnStateShouldChange += StateHasChanged;

               

                // Preloading needs the organogram id from the front-end options. If the service or
                // its options are null, nothing is loaded and no error is raised.
                if (AppStateSrv?.MisthodosiaFrontEndOptions is not null)
                {
                 // Both calls use today's local date with the time cut to midnight, so 14:35
                 // becomes 00:00 of the same day. The tree call starts only after this one
                 // finishes, and neither result is kept by this component.
                 await _organogrammaFiltersHttpService.GetMonadesFrontendCached(DateTime.Now.Date, AppStateSrv
                        .MisthodosiaFrontEndOptions.OrganogrammaId);
                    await _organogrammaFiltersHttpService.GetTreeMonadesFrontendCached(DateTime.Now.Date, AppStateSrv
                     .MisthodosiaFrontEndOptions.OrganogrammaId);
                }
            }
            catch (Exception Ex)
            {
                // The failure goes to standard error, not to Logger, and is not rethrown, so
                // initialization still completes.
                Console.Error.WriteLine(Ex.GetAllMessages());
            }
            // Set after the try/catch, so it becomes true on success and failure alike. The render
            // that follows the end of OnInitializedAsync then shows the router.
            userLoaded = true;
        }

        /// <summary>
        /// Starts the server call on the thread pool and returns at once. The task is not awaited,
        /// so the caller neither waits for it nor observes its exceptions.
        /// </summary>
        void AddConnectiondToServerCache(object sender, string e)
        {
            Task.Run(async () =>
            {
                await AuthStateSrv.AddConnectiondToServerCache(e);
            });
        }

        /// <summary>
        /// The description of NotificationAction is passed as both arguments to each toaster call,
        /// so one text fills both places in the toast.
        /// </summary>
        void ShowNotification(object sender, NotificationInAppDto e)
        {
            // Only Warn, Success and Info get their own toast type. Any other value,
            // including values added later, is shown as an error.
            switch (e.NotificationType)
            {
                case NotificationType.Warn:
                    _toaster.Warning(e.NotificationAction.GetDescription(), e.NotificationAction.GetDescription());

                    break;
                case NotificationType.Success:
                    _toaster.Success(e.NotificationAction.GetDescription(), e.NotificationAction.GetDescription());

                    break;
                case NotificationType.Info:
                    _toaster.Info(e.NotificationAction.GetDescription(), e.NotificationAction.GetDescription());

                    break;
                default:
                    _toaster.Error(e.NotificationAction.GetDescription(), e.NotificationAction.GetDescription());

                    break;
            }
        }

        /// <summary>
        /// Removing a handler that was never added changes nothing, so these removals hold
        /// whichever branch OnInitializedAsync took.
        /// </summary>
        public void Dispose()
        {
            AuthStateProvider.AuthenticationStateChanged -= _OnAuthenticationStateChanged;
            AuthStateSrv.OnStateShouldChange -= StateHasChanged;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Declared async void to match the event's delegate. It awaits the task the provider
        /// raised and forwards the resolved state, signed in or not.
        /// </summary>
        private async void _OnAuthenticationStateChanged(Task<AuthenticationState> task)
        {
            Logger.LogInformation("Not _OnAuthenticationStateChanged.....");
            AuthenticationState authState = await task;
            await AuthStateSrv.OnAuthenticationStateChangedAsync(authState);
        }

        /// <summary>
        /// Bound to the link in the expired-session modal; starts a new sign-in through the host
        /// provider.
        /// </summary>
        public void login()
        {
            HostAuthenticationStateProvider.SignIn("/");
        }

        /// <summary>
        /// Nests AppFiltersStateStore, TelerikRootComponent with font icons, AppMediaQueriesManager
        /// and a second AppFiltersStateStore around RenderAppContent. Sequence numbers are fixed
        /// literals per source position so Blazor's diff can match frames between renders. A new
        /// frame needs a number not already used in this component.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AppFiltersStateStore>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(rootBuilder =>
            {
                rootBuilder.OpenComponent<TelerikRootComponent>(2);
                rootBuilder.AddAttribute(3, "IconType", IconType.Font);
                rootBuilder.AddAttribute(4, "ChildContent", (RenderFragment)(mediaBuilder =>
                {
                    mediaBuilder.OpenComponent<AppMediaQueriesManager>(5);
                    mediaBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(filtersBuilder =>
                    {
                        filtersBuilder.OpenComponent<AppFiltersStateStore>(7);
                        filtersBuilder.AddAttribute(8, "ChildContent", (RenderFragment)RenderAppContent);
                        filtersBuilder.CloseComponent();
                    }));
                    mediaBuilder.CloseComponent();
                }));
                rootBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Puts the router inside CascadingAuthenticationState, so route views and the
        /// NotAuthorized content receive the authentication state. The token overlays follow, and
        /// both flags are read afresh on every render.
        /// </summary>
        private void RenderAppContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingAuthenticationState>(9);
            builder.AddAttribute(10, "ChildContent", (RenderFragment)RenderRouter);
            builder.CloseComponent();

            // While the service reports the token as near expiry, a warning bar is pinned to the
            // bottom edge and drawn over page content by z-index 999.
            if (AuthStateSrv.TokenIsNearToExpire)
            {
                builder.AddMarkupContent(40,
                    "<div class=\"alert alert-warning\" role=\"alert\" style=\"position: absolute; bottom: 0px; left: 0px; right: 0px; z-index: 999; margin: 0;\">" +
                    "Η σύνδεση σας θα λήξει σε λιγότερο από 1 λεπτό." +
                    "</div>");
            }

            // The modal is always in the tree and only IsOpen follows TokenExpired, so it opens or
            // closes as the flag changes on a re-render.
            builder.OpenComponent<Modal>(41);
            builder.AddAttribute(42, "Title", "Η σύνδεση σας έχει λήξει");
            builder.AddAttribute(43, "IsOpen", AuthStateSrv.TokenExpired);
            builder.AddAttribute(44, "ChildContent", (RenderFragment)(modalBuilder =>
            {
                modalBuilder.AddMarkupContent(45, "<h5>Η σύνδεση σας έχει λήξει.</h5>");
                modalBuilder.OpenElement(46, "a");
                // Creating the callback with this as receiver makes Blazor re-render this
                // component after login runs.
                modalBuilder.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, login));
                modalBuilder.AddAttribute(48, "class", "btn btn-primary px-3 w-100");
                modalBuilder.AddMarkupContent(49, "Σύνδεση");
                modalBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }

        private void RenderRouter(RenderTreeBuilder builder)
        {
            // Until initialization has finished, nothing from this method renders, neither routes
            // nor the toast container.
            if (!userLoaded) return;
            builder.OpenComponent<Router>(11);
            // Routable pages are looked up in the assembly holding Program and in
            // AdditionalAssemblies.
            builder.AddAttribute(12, "AppAssembly", typeof(Program).Assembly);
            builder.AddAttribute(13, "AdditionalAssemblies", AdditionalAssemblies);
            builder.AddAttribute(14, "Found", (RenderFragment<RouteData>)(routeData => foundBuilder =>
            {
                // Each matched route is wrapped in MisthodosiaLocalStorageState before
                // authorization is checked.
                foundBuilder.OpenComponent<MisthodosiaLocalStorageState>(15);
                foundBuilder.AddAttribute(16, "ChildContent", (RenderFragment)(storageBuilder =>
                {
                    storageBuilder.OpenComponent<AuthorizeRouteView>(17);
                    storageBuilder.AddAttribute(18, "RouteData", routeData);
                    storageBuilder.AddAttribute(19, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => notAuthorizedBuilder =>
                    {
                        // Anonymous visitors are redirected to login. A signed-in user without the
                        // needed rights gets the access-denied page in EmptyLayout instead.
                        if (!context.User.Identity.IsAuthenticated)
                        {
                            notAuthorizedBuilder.OpenComponent<RedirectTo>(20);
                            notAuthorizedBuilder.AddAttribute(21, "RedirectToLogin", true);
                            notAuthorizedBuilder.CloseComponent();
                            return;
                        }

                        notAuthorizedBuilder.OpenComponent<LayoutView>(22);
                        notAuthorizedBuilder.AddAttribute(23, "Layout", typeof(EmptyLayout));
                        notAuthorizedBuilder.AddAttribute(24, "ChildContent", (RenderFragment)(layoutBuilder =>
                        {
                            layoutBuilder.AddMarkupContent(25,
                                "<div class=\"col-sm-12 text-center\">" +
                                "<img src=\"/_content/FenraRo.AnthropinoDynamiko.FrontEnd/img/error-unauthorized.png\" alt class=\"img-fluid error-img mt-2\" height=\"300\" width=\"500\">" +
                                "<h1 class=\"text-white mt-4\">Δεν έχετε δικαίωμα πρόσβασης στην συγκεκριμένη σελίδα</h1>" +
                                "<a href=\"/\" class=\"btn btn-primary btn-lg mt-3 text-decoration-none text-white\">Επιστροφή στην Αρχική</a>" +
                                "</div>");
                        }));
                        notAuthorizedBuilder.CloseComponent();
                    }));
                    // Shown while authorization is still pending; the loader is drawn inline in
                    // EmptyLayout, without an overlay.
                    storageBuilder.AddAttribute(26, "Authorizing", (RenderFragment)(authorizingBuilder =>
                    {
                        authorizingBuilder.OpenComponent<LayoutView>(27);
                        authorizingBuilder.AddAttribute(28, "Layout", typeof(EmptyLayout));
                        authorizingBuilder.AddAttribute(29, "ChildContent", (RenderFragment)(loaderBuilder =>
                        {
                            loaderBuilder.OpenComponent<EgLoader>(30);
                            loaderBuilder.AddAttribute(31, "IsLoading", true);
                            loaderBuilder.AddAttribute(32, "UseOverlay", false);
                            loaderBuilder.CloseComponent();
                        }));
                        authorizingBuilder.CloseComponent();
                    }));
                    storageBuilder.CloseComponent();
                }));
                foundBuilder.CloseComponent();
            }));
            // Addresses that match no page render a 404 page in EmptyLayout with a link back to
            // the root.
            builder.AddAttribute(33, "NotFound", (RenderFragment)(notFoundBuilder =>
            {
                notFoundBuilder.OpenComponent<LayoutView>(34);
                notFoundBuilder.AddAttribute(35, "Layout", typeof(EmptyLayout));
                notFoundBuilder.AddAttribute(36, "ChildContent", (RenderFragment)(layoutBuilder =>
                {
                    layoutBuilder.AddMarkupContent(37,
                        "<div class=\"col-sm-12 text-center\">" +
                        "<img src=\"/_content/FenraRo.AnthropinoDynamiko.FrontEnd/img/error-404.png\" alt class=\"img-fluid error-img mt-2\" height=\"300\" width=\"500\">" +
                        "<h1 class=\"text-white mt-4\">404 - Page Not Found!</h1>" +
                        "<a href=\"/\" class=\"btn btn-primary btn-lg mt-3 text-decoration-none text-white\">Επιστροφή στην Αρχική</a>" +
                        "</div>");
                }));
                notFoundBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            // Hosts the toasts that IToaster raises. Placed after the early return, it appears
            // only once userLoaded is true.
            builder.OpenComponent<ToastContainer>(39);
            builder.CloseComponent();
        }
    }
}
