using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Auth;


/// <summary>
/// The Authorize attribute gates routing only. Content is rendered unchanged once authorization
/// passes.
/// </summary>
[Authorize]
public class MustBeAuthorized : ComponentBase
{
    [Parameter]
    public RenderFragment ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.AddContent(0, ChildContent);
    }
}
