/*
 * Holds back its child content until AppStateService.ReloadState has finished, so the children
 * render only after the app state is reloaded.
 */
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.Finance.FrontEnd.Shared.Auth;

public class LocalStorageState : ComponentBase
{
    bool dataLoaded;

    [Parameter] public RenderFragment ChildContent { get; set; }
    [Inject] public EkdoseisHttpService EkdoseisHttpSrv { get; set; }
    [Inject] public CrudHttpClient CrudHttpClient { get; set; }
    [Inject] public AppStateService AppStateSrv { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Renders nothing at first; Blazor re-renders once OnInitializedAsync completes. If
        // ReloadState throws, dataLoaded stays false and the children never appear.
        if (dataLoaded)
        {
            builder.AddContent(0, ChildContent);
        }
    }

    protected override async Task OnInitializedAsync()
    {
        await AppStateSrv.ReloadState();
        dataLoaded = true;
    }
}
