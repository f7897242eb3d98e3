/*
 * Client-side service for the configuration screen: restarting the application, reading and
 * updating all option groups, listing log files and downloading one as raw bytes. Each method
 * calls a fixed path under /api/Configurations and passes no error callback.
 */
using FenraRo.Core.Models;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
	public class ConfigurationApiService
	{
		protected readonly CrudHttpClient _crudHttpClient;
		private const string baseUrl = "/api/Configurations";

		/// <summary>
		/// Exposed as a settable property so callers can read or replace the activation file path.
		/// No method here uses it.
		/// </summary>
		public string UpdateActivationFileUrl { get; set; } = "/api/Configurations/ActivationFile";

		public ConfigurationApiService(CrudHttpClient crudHttpClient)
		{
			_crudHttpClient = crudHttpClient;
		}

		public Task RestartApplication()
		{
			var url = "/api/Configurations/AppRestart";
			return _crudHttpClient.Get(url);
		}

		public Task<List<ConfigurationGroupDto>> GetAllOptions()
		{
			var url = "/api/Configurations/GetAllOptions";
			return _crudHttpClient.GetJson<List<ConfigurationGroupDto>>(url);
		}

		public Task UpdateAllOptions(List<ConfigurationGroupDto> lst)
		{
			var url = "/api/Configurations/UpdateAllOptions";
			return _crudHttpClient.PostJson(url, lst);
		}

		public async Task<List<LogFileInfoDto>> GetAvailableLogFiles()
		{
			var url = "/api/Configurations/GetAvailableLogFiles";
			return await _crudHttpClient.GetJson<List<LogFileInfoDto>>(url);
		}

		public async Task<byte[]> GetLogFile(string logFile)
		{
			var url = "/api/Configurations/GetLogFile/" + logFile;
			return await _crudHttpClient.GetByteArrayAsync(url);
		}
	}
}
