/*
 * Serves the /login page inside EmptyLayout and picks its content from the user's authentication
 * state through AuthorizeView. A signed-out user sees a single button whose click calls
 * HostAuthenticationStateProvider.SignIn. A signed-in user gets a RedirectTo component with
 * RedirectToLogin false, which sends them on to a local returnUrl or to the root.
 */
using FenraRo.Finance.Core.Abstractions.Options;
using FenraRo.Finance.FrontEnd.Services;
using FenraRo.Finance.FrontEnd.Services.Data;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.Finance.FrontEnd.Shared.Auth;

[Layout(typeof(Shared.Layouts.EmptyLayout))]
[Route("/login")]
public class Login : ComponentBase
{
    private FrontEndOptions FrontEndOptions{ get; set; }
    private bool IsKartelesEnabled{get;set;}
    [Inject] public AppStateService AppStateService { get; set; }
    [Inject] public NavigationManager Navigation { get; set; } = null!;
    [Inject] public HostAuthenticationStateProvider HostAuthenticationStateProvider { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The numeric arguments are render-tree sequence numbers that Blazor's diff uses to match
        // frames between renders. Each call site keeps a fixed number, rising in source order, so
        // added calls need new numbers.
        builder.OpenComponent<AuthorizeView>(0);
        builder.AddAttribute(1, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => notAuthorizedBuilder =>
        {
            notAuthorizedBuilder.OpenElement(2, "div");
            notAuthorizedBuilder.AddAttribute(3, "class", "text-light text-center vw-100");
            notAuthorizedBuilder.OpenElement(4, "a");
            notAuthorizedBuilder.AddAttribute(5, "class", "btn btn-outline-light btn-lg w-25");
            notAuthorizedBuilder.AddAttribute(6, "style", "min-width: 160px");
            // Created with this as receiver, so Blazor re-renders this component after the click
            // is handled.
            notAuthorizedBuilder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                HostAuthenticationStateProvider.SignIn(null);
            }));
            notAuthorizedBuilder.AddMarkupContent(8, "<div class=\"d-inline-block mr-2\"> Είσοδος </div>\r\n                <i class=\"far fa-user fa-1x\"></i>");
            notAuthorizedBuilder.CloseElement();
            notAuthorizedBuilder.CloseElement();
        }));
        builder.AddAttribute(9, "Authorized", (RenderFragment<AuthenticationState>)(context => authorizedBuilder =>
        {
            // Rendering RedirectTo makes a signed-in visitor leave this page at once, during that
            // component's initialization.
            authorizedBuilder.OpenComponent<RedirectTo>(10);
            authorizedBuilder.AddAttribute(11, "RedirectToLogin", false);
            authorizedBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Reads the options from AppStateService once, when the component initializes.
        FrontEndOptions = AppStateService.FrontEndOptions;
    }
}
