/*
 * Serves /diaxeirisi/ekdoseis to authorized users. It loads version information once from
 * VersionsHttpService and hands it to the VersionsInfo component, under a browser page title.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.Blazor.NorlaVex.Components;
using FenraRo.Core.Models;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi;

/// <summary>
/// The product's installed and available versions, as the administration menu's "Εκδόσεις" opens them.
/// </summary>
[Authorize, Layout(typeof(LayoutChooser)), Route("/diaxeirisi/ekdoseis")]
public class Ekdoseis : ComponentBase
{
    [Inject]
    private VersionsHttpService versionsHttpService { get; set; }

    public ProductVersionsInfoDto ProductVersionsInfo { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // Until this await completes, renders pass a null ProductVersionsInfo to VersionsInfo.
        ProductVersionsInfo = await versionsHttpService.GetAllProductVersionsInfo();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        // The title text is added through a child fragment, at sequence 2 inside it.
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddContent(2, "Εκδόσεις")));
        builder.CloseComponent();
        builder.OpenComponent<VersionsInfo>(3);
        builder.AddAttribute(4, "ProductVersionsInfo", ProductVersionsInfo);
        builder.CloseComponent();
    }
}
