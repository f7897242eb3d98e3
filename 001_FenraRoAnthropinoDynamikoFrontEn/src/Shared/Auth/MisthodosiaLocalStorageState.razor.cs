using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Shared.Auth;
/// <summary>
/// Wraps the app content and loads employer and payroll front-end settings into the shared state
/// before marking the options as ready; the content is shown only once they are loaded.
/// </summary>
public class MisthodosiaLocalStorageState : ComponentBase
{
	[Inject]
	private MisthodosiaConfigurationHttpService _configurationHttpService { get; set; }
	[Inject]
	private EkdoseisHttpService _ekdoseisHttpService { get; set; }
	[Inject]
	private CrudHttpClient _httpClient { get; set; }

	[Inject]
	private IMisthodosiaAppStateService _appStateSrv { get; set; }

	[Parameter] public RenderFragment ChildContent { get; set; }

	bool dataLoaded;

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (dataLoaded)
			builder.AddContent(0, ChildContent);
	}

	protected override async Task OnInitializedAsync()
	{
		// Only the concrete state service takes the HTTP client, which is set here from the
		// component's injected client.
		if (_appStateSrv is MisthodosiaAppStateService srv)
		{
			srv.HttpClient = _httpClient;
		}

		// load cached configuration and app options
		var ergodotesPairs = await _configurationHttpService.GetErgodotesPairsCached();
		// State is reloaded from the employer pairs before the front-end options are fetched, so
		// the options are set on state that has already been reloaded.
		await _appStateSrv.ReloadState(ergodotesPairs);

		var frontEndOptionsTask = _configurationHttpService.GetMisthodosiaFrontEndOptions();
		await Task.WhenAll(frontEndOptionsTask);

		_appStateSrv.MisthodosiaFrontEndOptions = frontEndOptionsTask.Result;
		// Signals that the options are in place; it must run after they are assigned.
		_appStateSrv.SetFrontEndOptionsReady();
		dataLoaded = true;
	}
}
