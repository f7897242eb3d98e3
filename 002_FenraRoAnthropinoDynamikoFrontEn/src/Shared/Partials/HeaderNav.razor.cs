/*
 * Renders the top navigation bar and a confirmation dialog for clearing the browser's local
 * storage. Signed-in users see a clear-cache button, the employer selector, the notifications
 * widget and a sign-out button that shows their name. The clear-cache button only sets
 * ClearCahche, which makes the dialog visible. Confirming clears local storage and forces a
 * reload, and cancelling hides the dialog again. The component re-renders whenever the app state
 * reports a user change or ready front-end options, and it unsubscribes from both events on
 * dispose.
 */
using FenraRo.AnthropinoDynamiko.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Threading.Tasks;
using System;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using ILocalStorage = FenraRo.Blazor.NorlaVex.Services.ILocalStorage;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.Configuration;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Partials
{
    public class HeaderNav : ComponentBase, IDisposable
    {

        [Inject] public IAppStateService AppState { get; set; }
        [Inject] public HostAuthenticationStateProvider HostAuthenticationStateProvider { get; set; }
        [Inject] public ILocalStorage LocalStorage { get; set; }
        [Inject] public NavigationManager NavigationManager { get; set; }
        [Inject] public IAppStateService appStateSrv { get; set; }
        /// <summary>
        /// Bound to the dialog's Visible attribute. It is set by the clear-cache button and reset
        /// by Cancel, and after a confirm the forced reload discards it.
        /// </summary>
        bool ClearCahche { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "nav");
            builder.AddAttribute(1, "class", "header-nav navbar pb-0 navbar-expand-lg navbar-light bg-faded header-navbar");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "container-fluid mb-2");
            builder.AddMarkupContent(4,
                "<div class=\"navbar-header\"><button type=\"button\" class=\"navbar-toggle-button\"><i class=\"fas fa-bars fa-2x\"></i></button>\r\n" +
                "            <span class=\"d-lg-none navbar-right navbar-collapse-toggle\"><a aria-controls=\"navbarSupportedContent\" href=\"javascript:;\" class=\"open-navbar-container black\"><i class=\"ft-more-vertical\"></i></a></span></div>\r\n        ");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "notif-container align-items-center d-flex justify-content-end");
            builder.OpenComponent<AuthorizeView>(7);
            // The Authorized template receives the AuthenticationState and returns a fragment
            // built on its own builder, so its sequence numbers are separate from the outer ones.
            builder.AddAttribute(8, "Authorized", (RenderFragment<AuthenticationState>)(context => authorized =>
            {
                authorized.OpenElement(9, "button");
                authorized.AddAttribute(10, "type", "button");
                // Only opens the confirmation dialog, because the clearing itself waits for
                // OnConfirm.
                authorized.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ClearCahche = true));
                authorized.AddAttribute(12, "class", "local-storage-clear w-100 btn btn-primary mr-2 m-0");
                authorized.AddMarkupContent(13, "\r\n                        Καθαρισμός Cache\r\n                        <i class=\"fas fa-broom ml-1\"></i>");
                authorized.CloseElement();
                authorized.AddMarkupContent(14, "\r\n                    ");
                authorized.OpenComponent<ErgodotisSelect>(15);
                authorized.CloseComponent();
                authorized.AddMarkupContent(16, "\r\n                    ");
                authorized.OpenComponent<Notifications>(17);
                authorized.CloseComponent();
                authorized.AddMarkupContent(18, "\r\n                    ");
                authorized.OpenElement(19, "button");
                authorized.AddAttribute(20, "type", "button");
                authorized.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeginSignOut));
                authorized.AddAttribute(22, "class", "d-inline-flex align-items-center btn btn-link text-dark m-0");
                authorized.OpenElement(23, "b");
                // Shows the signed-in identity's name inside the sign-out button.
                authorized.AddContent(24, context.User.Identity.Name);
                authorized.CloseElement();
                authorized.AddMarkupContent(25, "\r\n                        <i class=\"fas fa-sign-out-alt ml-1\"></i>");
                authorized.CloseElement();
            }));
            builder.CloseComponent();
            // These three closes end the notification container, the fluid container and the nav,
            // in that order, matching the opens above.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(26, "\r\n\r\n");
            // Placed outside the nav and the AuthorizeView, so the dialog does not depend on the
            // authorized template.
            builder.OpenComponent<ConfirmationDialog>(27);
            builder.AddAttribute(28, "OnConfirm", EventCallback.Factory.Create(this, ClearLocalStorage));
            builder.AddAttribute(29, "Visible", ClearCahche);
            builder.AddAttribute(30, "OnCancel", EventCallback.Factory.Create(this, _ => ClearCahche = false));
            builder.AddAttribute(31, "ConfirmText", "Είστε σίγουροι πως θέλετε να καθαρίσετε την μνήμη Cache;");
            builder.AddAttribute(32, "ConfirmTitle", "Επιβεβαίωση Καθαρισμού");
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // Subscribed so the header redraws when the user or the front-end options change, for
            // example to show the name in the sign-out button.
            appStateSrv.OnAppUserChange += _TriggerStateHasChanged;
            appStateSrv.OnFrontEndOptionsReady += _TriggerStateHasChanged;
        }

        void BeginSignOut(Microsoft.AspNetCore.Components.Web.MouseEventArgs args)
        {
            // Delegated to the host authentication state provider, and the click arguments are not
            // used.
            HostAuthenticationStateProvider.SignOut();
        }


        private void ClearLocalStorage()
        {
            LocalStorage.Clear();
            // Reloading with forceLoad restarts the app at the current address, so nothing read
            // earlier from the cleared storage stays in memory.
            NavigationManager.NavigateTo(NavigationManager.Uri, forceLoad: true);
        }

        /// <summary>
        /// Matches the Task-returning event signature and re-renders synchronously.
        /// </summary>
        private Task _TriggerStateHasChanged()
        {
            StateHasChanged();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Removes exactly the two handlers added in OnInitialized.
        /// </summary>
        public void Dispose()
        {
            appStateSrv.OnAppUserChange -= _TriggerStateHasChanged;
            appStateSrv.OnFrontEndOptionsReady -= _TriggerStateHasChanged;
        }

        [Inject] private NavigationManager Navigation { get; set; }

    }
}
