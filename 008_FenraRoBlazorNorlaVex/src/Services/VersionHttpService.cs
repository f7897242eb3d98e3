/*
 * Calls the version endpoints under /api/version through CrudHttpClient. These endpoints read
 * version details, reach the CompleteUpdate and Update/ProgressInfo endpoints, refresh the
 * activation contracts and read contract product info. Each failure shows the raw error text in a
 * Greek-titled error toast. The call then returns null, or false for the contract refresh.
 */
using FenraRo.Core.Models;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Sotsera.Blazor.Toaster;
using System;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace FenraRo.Blazor.NorlaVex.Services
{
    public class VersionHttpService
    {
        public readonly CrudHttpClient _crudHttpClient;
        public readonly ILogger<VersionHttpService> _logger;
        public readonly IToaster _toaster;
        public readonly Action<String, String> _toasterShowError;
        /// <summary>
        /// The leading slash makes every URL root-relative to the named client's base address.
        /// </summary>
        public const String baseUrl = "/api/version";

        public VersionHttpService(CrudHttpClient crudHttpClient, ILogger<VersionHttpService> logger, IServiceProvider serviceProvider)
        {
            _crudHttpClient = crudHttpClient;
            _logger = logger;
            _toaster = serviceProvider.GetRequiredService<IToaster>();
            // Unlike CrudHttpService, the error text is shown without parsing, so a JSON error
            // body appears as raw JSON.
            _toasterShowError = (url, errorMsg) =>
            {
                _toaster.Error(errorMsg, "Σφάλμα");
            };
        }

        public async Task<VersionInfoDto?> GetAppVersionInfo()
        {            
            var resp = await _crudHttpClient.GetJson<VersionInfoDto?>($"{baseUrl}/AppVersionEgCorLib", onError: _toasterShowError);
            return resp;
        }

        public async Task<VersionInfoDto?> GetAppVersionRefreshed()
        {
            var resp = await _crudHttpClient.GetJson<VersionInfoDto?>($"{baseUrl}/AppVersionRefreshed", onError: _toasterShowError);
            return resp;
        }

        /// <summary>
        /// LatestVersion is placed directly in the path. The deserialized reply is discarded, so
        /// the caller sees the outcome only through the error toast on failure.
        /// </summary>
        public async Task UpdateApplication(VersionInfoDto versionInfo)
        {
            var resp = await _crudHttpClient.GetJson<VersionInfoDto?>($"{baseUrl}/CompleteUpdate/{versionInfo.LatestVersion}", onError: _toasterShowError);
        }
        public async Task<VersionProgressInfoDto?> GetUpdateInfo()
        {
            var resp = await _crudHttpClient.GetJson<VersionProgressInfoDto?>($"{baseUrl}/Update/ProgressInfo", onError: _toasterShowError);
            return resp;
        }

        /// <summary>
        /// Returns the server's bool, but false also comes back after a failure, so the error toast
        /// is the only sign that the call failed. The success toast appears whenever the request
        /// succeeds, whatever bool it returns.
        /// </summary>
        public async Task<bool> TryGetCustomerLatestApprovedContracts()
        {
            var resp = await _crudHttpClient.GetJson<bool>($"{baseUrl}/TryGetCustomerLatestApprovedContracts", onSuccess: () =>
            {
                _toaster.Success("Ο έλεγχος και η ενημέρωση του activation file ολοκληρώθηκε με επιτυχία.", "Ενημέρωση");
            },
                onError: _toasterShowError);
            return resp;
        }
        public async Task<ProductContractInfoDto?> GetContractProductInfo()
        {
            var resp = await _crudHttpClient.GetJson<ProductContractInfoDto?>($"{baseUrl}/GetContractProductInfo", onError: _toasterShowError);
            return resp;
        }
    }
}
