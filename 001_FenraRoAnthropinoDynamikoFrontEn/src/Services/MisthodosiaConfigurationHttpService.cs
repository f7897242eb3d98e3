/*
 * Extends ProsopikoConfigurationHttpService with a MisthodosiaFrontEndOptions object. The object
 * is fetched from the MisthodosiaConfiguration API and cached on this instance.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.Extensions.Logging;
using Sotsera.Blazor.Toaster;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
	public class MisthodosiaConfigurationHttpService : ProsopikoConfigurationHttpService
	{
		private MisthodosiaFrontEndOptions _frontEndOptions;

		public MisthodosiaConfigurationHttpService(CrudHttpClient http, ILogger<ConfigurationHttpService> logger, IToaster toaster) : base(http, logger, toaster)
		{
		}

		public async Task<MisthodosiaFrontEndOptions> GetMisthodosiaFrontEndOptions(bool getFromCache = true)
		{
			// The cache is used only when requested and already filled. Passing false forces a new
			// GET that overwrites it.
			if (getFromCache && _frontEndOptions != null)
			{
				return _frontEndOptions;
			}

			string url = "/api/MisthodosiaConfiguration/GetFrontEndOptions";
			// The Model is stored as returned. A null result leaves the cache empty, so the next
			// call fetches again.
			_frontEndOptions = (await crudHttpClient.GetJson<MisthodosiaFrontEndOptions>(url)).Model;
			return _frontEndOptions;
		}
	}
}
