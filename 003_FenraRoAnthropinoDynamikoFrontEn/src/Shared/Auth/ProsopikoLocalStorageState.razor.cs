/*
 * Renders only its child content; on initialization it loads the shared application state before
 * that content depends on it. It gives the injected HTTP client to the state service, fetches the
 * cached pairs, and reloads the state from them. It then fetches the front-end options, stores
 * them and marks them ready, in that order.
 */
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Shared.Auth
{
    public class ProsopikoLocalStorageState : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }
        [Inject] ProsopikoConfigurationHttpService _configurationHttpService { get; set; }
        [Inject] EkdoseisHttpService _ekdoseisHttpService { get; set; }
        [Inject] CrudHttpClient _httpClient { get; set; }
        [Inject] private IProsopikoAppStateService _appStateSrv { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddContent(0, ChildContent);
        }

        protected override async Task OnInitializedAsync()
        {
            // The client is assigned only when the injected service is the concrete
            // ProsopikoAppStateService; other implementations of the interface never receive it.
            if (_appStateSrv is ProsopikoAppStateService appStateService)
            {
                appStateService.HttpClient = _httpClient;
            }

            var ergodotesPairs = await _configurationHttpService.GetErgodotesPairsCached();

            await _appStateSrv.ReloadState(ergodotesPairs);

            Task<ProsopikoFrontEndOptions> frontEndOptionsTask = _configurationHttpService.GetProsopikoFrontEndOptions(false);
            // Awaiting WhenAll over this single task just awaits it, so reading Result on the next
            // line does not block.
            await Task.WhenAll(frontEndOptionsTask);
            _appStateSrv.ProsopikoFrontEndOptions = frontEndOptionsTask.Result;
            // This is called after the options are assigned, so anything that reacts to readiness
            // finds them already set.
            _appStateSrv.SetFrontEndOptionsReady();
        }
    }
}
