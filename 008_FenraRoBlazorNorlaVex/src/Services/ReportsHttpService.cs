/*
 * Client for the reports API. It lists, deletes and creates reports, sets a report per key and an
 * automatic-print value, downloads a report, and uploads a file to one. Deleting and the two
 * setters are GET calls that return the report list from the response, typed as
 * List<ReportListDto>. Mutating calls show a toast on success and on failure.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Sotsera.Blazor.Toaster;
using FenraRo.Blazor.NorlaVex.Models;
using FenraRo.Core.Models;
using Microsoft.AspNetCore.Http;
using FenraRo.Blazor.NorlaVex.Models.ViewModels;

namespace FenraRo.Blazor.NorlaVex.Services
{
    public class ReportsHttpService
    {
        public readonly CrudHttpClient _crudHttpClient;
        public readonly ILogger<ReportsHttpService> _logger;
        public readonly IToaster _toaster;
        public const string baseUrl = "/api/reports";
        public readonly Action<string, string> _toasterShowError;

        public ReportsHttpService(CrudHttpClient crudHttpClient, ILogger<ReportsHttpService> logger, IServiceProvider serviceProvider)
        {
            _crudHttpClient = crudHttpClient;
            _logger = logger;
            _toaster = serviceProvider.GetRequiredService<IToaster>();
            // The URL argument is ignored, and only the error message is shown.
            _toasterShowError = (string url, string errorMsg) => { _toaster.Error(errorMsg, "Σφάλμα"); };
        }

        public async Task<List<ReportListDto>?> GetAllReports()
        {
            return await _crudHttpClient.GetJson<List<ReportListDto>?>($"/api/reports/GetAllReports");
        }

        /// <summary>
        /// A GET on DeleteReportById. It returns the response as a report list and shows a success
        /// or error toast.
        /// </summary>
        public async Task<List<ReportListDto>?> Delete(int id)
        {
            var url = $"{baseUrl}/DeleteReportById/{id}";
            return await _crudHttpClient.GetJson<List<ReportListDto>?>(url, onSuccess: () => { _toaster.Success("Το εκτυπωτικό διαγράφηκε.", "Ενημέρωση"); }, onError: _toasterShowError);
        }

        public async Task CreateReportAsync(ReportListDto report)
        {
            await _crudHttpClient.PostJson("/api/reports/CreateReport", report, onSuccess: () => { _toaster.Success("Το εκτυπωτικό δημιουργήθηκε.", "Ενημέρωση"); }, onError: _toasterShowError);
        }

        /// <summary>
        /// reportKey is an object formatted into the path by its ToString. reportId follows it as
        /// the second path segment.
        /// </summary>
        public async Task<List<ReportListDto>?> SetProepilegmenoReportId(object reportKey, int reportId)
        {
            var url = $"{baseUrl}/SetProepilegmenoReportId/{reportKey}/{reportId}";
            return await _crudHttpClient.GetJson<List<ReportListDto>?>(url, onSuccess: () => { _toaster.Success("Οι αλλαγές αποθηκεύτηκαν.", "Ενημέρωση"); }, onError: _toasterShowError);
        }

        /// <summary>
        /// Both integers go straight into the path. For example, reportId 7 and automatiEktiposi 1
        /// give ".../SetAutomatiEktiposiReportId/7/1".
        /// </summary>
        public async Task<List<ReportListDto>?> SetAutomatiEktiposiReportId(int reportId, int automatiEktiposi)
        {
            var url = $"{baseUrl}/SetAutomatiEktiposiReportId/{reportId}/{automatiEktiposi}";
            return await _crudHttpClient.GetJson<List<ReportListDto>?>(url, onSuccess: () => { _toaster.Success("Οι αλλαγές αποθηκεύτηκαν.", "Ενημέρωση"); }, onError: _toasterShowError);
        }

        public async Task DownloadFile(int reportId)
        {
            var url = $"{baseUrl}/Download/{reportId}";
            // No error callback is passed here, unlike the document download in DocsDmsService.
            await _crudHttpClient.DownloadFile(url);
        }

        /// <summary>
        /// Wraps the single stream in a list and sends it with an empty object as the accompanying
        /// data. It returns the MethodResult that PostFiles yields.
        /// </summary>
        public async Task<MethodResult> Upload(int reportId, TaldevelStreamContent File)
        {
            var url = $"{baseUrl}/Upload/{reportId}";

            var list = new List<TaldevelStreamContent>() { File };
            object dict = new object();
            return await _crudHttpClient.PostFiles<MethodResult>(url, dict, list, onError: _toasterShowError);
        }

    }
}
