/*
 * Client for /api/version, standalone rather than derived from BaseHttpService. It fetches all
 * product version info, fetches the versions the current user has not read, and marks a list of
 * versions as read. Its error callback repeats the base class's logic, splitting a JSON string
 * array into one toast per entry, yet none of the three calls passes it or any success callback.
 */
using FenraRo.Core.Models;

using Microsoft.Extensions.Logging;

using Newtonsoft.Json;

using Sotsera.Blazor.Toaster;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services
{
    public class VersionsHttpService
    {
        protected readonly CrudHttpClient crudHttpClient;
        protected readonly IToaster _toaster;
        protected readonly Action<string, string> _toasterShowError;
        private const string baseUrl = "/api/version";

        public VersionsHttpService(CrudHttpClient http, IToaster toaster, ILogger<ConfigurationHttpService> logger)
        {
            crudHttpClient = http;
            _toaster = toaster;
            _toasterShowError = (string url, string errorMsg) =>
            {
                var isArray = errorMsg.Replace("'", "").StartsWith("[");
                if (isArray)
                {
                    List<string> errors;
                    try
                    {
                        errors = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(errorMsg);
                    }
                    catch (Newtonsoft.Json.JsonException)
                    {
                        errors = new List<string> { errorMsg };
                    }
                    foreach (var err in errors)
                    {
                        toaster.Error(err, "Σφάλμα");
                    }
                }
                else
                {
                    toaster.Error(errorMsg, "Σφάλμα");
                }
            };
        }

        public async Task<ProductVersionsInfoDto> GetAllProductVersionsInfo()
        {
            var url = baseUrl + "/GetAllProductVersionsInfo";
            // Both getters unwrap the response's Model; no toast callbacks are passed.
            return (await crudHttpClient.GetJson<ProductVersionsInfoDto>(url)).Model;
        }

        public async Task<List<ProductVersionDto>> GetUserUnreadProductVersions()
        {
            var url = baseUrl + "/GetUserUnreadProductVersions";
            return (await crudHttpClient.GetJson<List<ProductVersionDto>>(url)).Model;
        }

        public async Task<MethodResult> SetCurrentUserHasReadProductVersionsInfo(List<ProductVersionDto> productVersions)
        {
            var url = baseUrl + "/SetCurrentUserHasReadProductVersionsInfo";
            // The PostJson result is returned as is, not unwrapped to a Model like the getters
            // above.
            return await crudHttpClient.PostJson(url, productVersions);
        }
    }
}
