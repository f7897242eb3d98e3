using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Auth;


/// <summary>
/// The Authorize attribute gates routing only, so the content is wrapped in an AuthorizeView and
/// rendered only for an authorized user.
/// </summary>
[Authorize]
public class MustBeAuthorized : ComponentBase
{
    [Parameter]
    public RenderFragment ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<AuthorizeView>(0);
        __builder.AddAttribute(1, nameof(AuthorizeView.ChildContent), (RenderFragment<AuthenticationState>)(_ => ChildContent));
        __builder.CloseComponent();
    }
}
