/*
 * Wraps its child content and, on initialization, loads cached ergodotes pairs into the shared app
 * state service, then fetches front-end options into the same service.
 */
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Auth
{
    public class LocalStorageState : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Children render unchanged, and Blazor may render them before the async
            // initialization finishes.
            __builder.AddContent(0, ChildContent);
        }

        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        [Inject] private ConfigurationHttpService _configurationHttpService { get; set; }
        [Inject] private EkdoseisHttpService _ekdoseisHttpService { get; set; }
        [Inject] private CrudHttpClient _httpClient { get; set; }
        [Inject] private IAppStateService _appStateSrv { get; set; }

        protected override async Task OnInitializedAsync()
        {
            var ergodotesTask = _configurationHttpService.GetErgodotesPairsCached();
            // ReloadState completes before the options request starts, so the two loads run one
            // after the other.
            await _appStateSrv.ReloadState(await ergodotesTask);

            // Passing false as the enableCaching argument asks for fresh options rather than a
            // cached copy.
            var frontEndOptionsTask = _configurationHttpService.GetFrontEndOptions( /*enableCaching*/ false);

            await Task.WhenAll(frontEndOptionsTask);

            // Result is read only after the task has been awaited, so it does not block.
            _appStateSrv.FrontEndOptions = frontEndOptionsTask.Result;
        }
    }
}
