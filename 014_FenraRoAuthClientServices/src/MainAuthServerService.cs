/*
 * Asks the configured auth server over HTTP for its version, parses the answer as a NuGet version
 * and stores it on the shared settings object. The private helper builds the endpoint address and
 * deserializes the JSON body, and it substitutes 0.0.0 when the request throws or the server
 * returns a non-success status.
 */
using FenraRo.Auth.Core.Model.Dtos;
using Microsoft.Extensions.Logging;
using NuGet.Versioning;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace FenraRo.Auth.Client.Services
{
    public class MainAuthServerService : IMainAuthServerService
    {
        private AuthApiSettings _authClientApiOptions;
        private HttpClient _httpClient;
        private ILogger _logger;

        public MainAuthServerService(AuthApiSettings authClientApiOptions, ILogger<MainAuthServerService> logger)
        {
            _authClientApiOptions = authClientApiOptions;
            _logger = logger;
            _httpClient = new HttpClient();
            _httpClient.DefaultRequestHeaders.ExpectContinue = false;
            // A response body larger than 256000 bytes makes the request throw, which the helper
            // catches, so the 0.0.0 fallback is used.
            _httpClient.MaxResponseContentBufferSize = 256000;
        }

        public async Task<NuGetVersion> GetAuthServerVersionAsync()
        {
            VersionInfo result = await _GetAuthServerVersion();
            // Writing the version onto the settings instance lets every other holder of that same
            // object see the last fetched value.
            _authClientApiOptions.AuthServerVersion = new NuGetVersion(result.CurrentVersion);
            return _authClientApiOptions.AuthServerVersion;
        }

        private async Task<VersionInfo> _GetAuthServerVersion()
        {
            // The relative path resolves against the base address by URI rules, so a base path
            // without a trailing slash loses its last segment.
            Uri uri = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), "api/general/GetAuthServerVersion");

            try
            {
                HttpResponseMessage response = await _httpClient.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<VersionInfo>(content);
                }
                else
                {
                    // A non-success status is only reported to the console and the log, then
                    // control falls through to the 0.0.0 fallback.
                    Console.WriteLine("{0} ({1})", (int)response.StatusCode, response.ReasonPhrase);
                    _logger.LogError("{0} ({1})", (int)response.StatusCode, response.ReasonPhrase);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("failed to pull auth server version. " + ex.Message);
                _logger.LogError(ex, "failed to pull auth server version.");
            }

            // If the version could not be pulled, assume the auth server is version 0.0.0
            return new VersionInfo() { CurrentVersion = "0.0.0" };
        }
    }
}
