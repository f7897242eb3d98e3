/*
 * Serves the /login route in an empty layout and uses AuthorizeView to pick one of two views. A
 * user who is already authenticated is sent on to the root page through RedirectTo. Anyone else
 * sees a single button that starts sign-in through the host authentication provider, with the root
 * page as the return target.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Auth;


[Route("/login")]
[Layout(typeof(EmptyLayout))]
public class Login : ComponentBase
{
    [Inject] private HostAuthenticationStateProvider hostAuthenticationStateProvider { get; set; }

    public void login()
    {
        hostAuthenticationStateProvider.SignIn("/");
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // For an authenticated user, RedirectTo gets RedirectUrl "/" and navigates there as it
        // initializes, so this page does not stay on screen once signed in.
        RenderFragment<AuthenticationState> authorized = context => authorizedBuilder =>
        {
            authorizedBuilder.OpenComponent<RedirectTo>(2);
            authorizedBuilder.AddAttribute(3, "RedirectUrl", "/");
            authorizedBuilder.CloseComponent();
        };

        RenderFragment<AuthenticationState> notAuthorized = context => loginBuilder =>
        {
            loginBuilder.OpenElement(5, "div");
            loginBuilder.AddAttribute(6, "class", "text-light text-center vw-100");
            loginBuilder.OpenElement(7, "a");
            loginBuilder.AddAttribute(8, "class", "btn btn-outline-light btn-lg w-25");
            loginBuilder.AddAttribute(9, "style", "min-width: 160px");
            // The callback is bound to this component, so a click runs login, which asks the
            // provider to sign in and come back to "/".
            loginBuilder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, login));
            loginBuilder.AddMarkupContent(11, "<div class=\"d-inline-block mr-2\"> Είσοδος </div>\r\n                <i class=\"far fa-user fa-1x\"></i>");
            loginBuilder.CloseElement();
            loginBuilder.CloseElement();
        };

        __builder.OpenComponent<AuthorizeView>(0);
        __builder.AddAttribute(1, "Authorized", authorized);
        __builder.AddAttribute(4, "NotAuthorized", notAuthorized);
        __builder.CloseComponent();
    }
}
