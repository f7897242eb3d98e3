/*
 * Wraps the server's version endpoints under /api/version: each method builds a route, issues a
 * GET through the shared CrudHttpClient and unwraps the response's Model.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using FenraRo.AnthropinoDynamiko.Activation;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services
{
    public class EkdoseisHttpService
    {
        protected readonly CrudHttpClient crudHttpClient;
        private const string baseUrl = $"/api/version";

        public EkdoseisHttpService(CrudHttpClient http, ILogger<ConfigurationHttpService> logger)
        {
            crudHttpClient = http;
        }

        /// <summary>
        /// Returns the activation status reported by the AppVersion route.
        /// </summary>
        public async Task<HrisAppActivationStatus> GetAppVersion()
        {
            var url = $"{baseUrl}/AppVersion";
            return (await crudHttpClient.GetJson<HrisAppActivationStatus>(url)).Model;
        }

        public async Task<HrisAppActivationStatus> AppVersionRefreshed()
        {
            var url = $"{baseUrl}/AppVersionRefreshed";
            return (await crudHttpClient.GetJson<HrisAppActivationStatus>(url)).Model;
        }

        /// <summary>
        /// The version goes straight into the path, so "2.1" requests
        /// /api/version/CompleteUpdate/2.1. The returned status is discarded, so awaiting this only
        /// tells the caller the request finished.
        /// </summary>
        public async Task UpdateApplication(string version)
        {
            var url = $"{baseUrl}/CompleteUpdate/{version}";
            await crudHttpClient.GetJson<HrisAppActivationStatus>(url);
        }
        

        /// <summary>
        /// Reads update progress from the nested Update/ProgressInfo route as a ProgressInfoDto
        /// rather than an activation status.
        /// </summary>
        public async Task<ProgressInfoDto> GetUpdateInfo()
        {
            var url = $"{baseUrl}/Update/ProgressInfo";

            return (await crudHttpClient.GetJson<ProgressInfoDto>(url)).Model;
        }
    }
}
