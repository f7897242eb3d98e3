/*
 * Wraps the server's report endpoints under /api/Reports for the front end. Each method builds a
 * route from baseUrl plus an action name and any ids, sends it through the CRUD HTTP client, and
 * returns the Model of the MethodResult it gets back. Several calls hand the client a local
 * callback that raises a success toast, while the download and upload calls pass an error callback
 * instead. The default-report, delete and create calls all return a List<ReportDto> rather than a
 * single item.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.Core;
using FenraRo.Core.Models;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;
using System.Net.Http;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
public class ReportsHttpService : CrudHttpService<ReportDto, int>
{
    protected readonly CrudHttpClient _http;
    protected readonly IToaster _toaster;
    protected readonly Action<string, string> _toasterShowError;

    public ReportsHttpService(CrudHttpClient http, IToaster toaster, ILogger<ReportsHttpService> logger, IServiceProvider serviceProvider)
        : base(http, serviceProvider)
    {
        // Every route below is built from this prefix, so it has to be set here before any method
        // runs.
        baseUrl = "/api/Reports";
        _http = http;
        _toaster = toaster;
        // The url argument is not used; only the message reaches the error toast.
        _toasterShowError = (url, errorMsg) =>
        {
            toaster.Error(errorMsg, "Σφάλμα");
        };
    }

    public async Task PostFormForReport(string url, FormUrlEncodedContent formUrlEncodedContent)
    {
        // The result of PostJson is discarded, so callers get no model back from this post.
        await _http.PostJson(url, formUrlEncodedContent);
    }

    public async Task<List<ReportDto>> GetAllReports()
    {
        string url = $"{baseUrl}/GetAllReports";

        MethodResult<List<ReportDto>> result = await _http.GetJson<List<ReportDto>>(url);
        // Only Model is taken from the MethodResult; no other field of it is inspected here.
        List<ReportDto> model = result.Model;

        return model;
    }

    public async Task SyncReports()
    {
        string url = $"{baseUrl}/SyncReports";
        await _http.Get(url);
    }

    public async Task<List<ReportDto>> SetProepilegmenoReportId(string reportDomainType, int reportId)
    {
        // For example, type "X" and id 5 give /api/Reports/SetProepilegmenoReportId/X/5.
        string url = $"{baseUrl}/SetProepilegmenoReportId/{reportDomainType}/{reportId}";

        // This local function is handed to GetJson as a callback and is not invoked here.
        void func() => toaster.Success("To Προεπιλεγμένο Εκτυπωτικό άλλαξε επιτυχώς");
        MethodResult<List<ReportDto>> result = await _http.GetJson<List<ReportDto>>(url, func);

        return result.Model;
    }

    public async Task DownloadFile(int reportId)
    {
        string url = $"{baseUrl}/DownloadReportFile/{reportId}";

        // Goes through httpSvc rather than _http, with a null second argument and the error
        // callback.
        await httpSvc.DownloadFile(url, null, toasterShowError);
    }

    public async Task<ReportDto> UploadFile(ReportDto dto, TaldevelStreamContent streamContent)
    {
        string url = $"{baseUrl}/UploadCustomReport";

        // The single stream is wrapped in a one-item list to match the collection that PostFiles
        // takes.
        MethodResult<ReportDto> result = await httpSvc.PostFiles<ReportDto>(url, dto, new List<TaldevelStreamContent> { streamContent }, null, toasterShowError);

        return result.Model;
    }

    public async Task<List<ReportDto>> DeleteReportById(int reportId)
    {
        string url = $"{baseUrl}/DeleteReportById/{reportId}";

        void func() => toaster.Success("To Εκτυπωτικό διαγραφήκε επιτυχώς");
        MethodResult<List<ReportDto>> result = await _http.GetJson<List<ReportDto>>(url, func);

        return result.Model;
    }

    public async Task<List<ReportDto>> CreateReport(ReportDto report)
    {
        string url = $"{baseUrl}/CreateReport";

        void func() => toaster.Success("To Custom Εκτυπωτικό δημιουργήθηκε επιτυχώς");
        MethodResult<List<ReportDto>> result = await _http.PostJson<List<ReportDto>>(url, report, func);

        return result.Model;
    }

    public async Task<int?> SetHeaderForReport(int reportId, int? reportHeaderId)
    {
        string url = $"{baseUrl}/SetHeaderForReport/{reportId}";

        // A null id drops the last segment: report 7 with no header calls
        // /api/Reports/SetHeaderForReport/7, and header 3 gives
        // /api/Reports/SetHeaderForReport/7/3.
        if (reportHeaderId != null)
        {
            url += $"/{reportHeaderId}";
        }
        // Writes the final URL to the console before the request is sent.
        System.Console.WriteLine($"Calling {url}");

        void func() => toaster.Success("Η Επικεφαλίδα άλλαξε επιτυχώς");
        MethodResult<int?> result = await _http.GetJson<int?>(url, func);

        return result.Model;
    }

    public async Task<int?> SetFooterForReport(int reportId, int? reportFooterId)
    {
        string url = $"{baseUrl}/SetFooterForReport/{reportId}";

        // Follows the same rule as headers, so a null footer id leaves only the report id in the
        // path.
        if (reportFooterId != null)
        {
            url += $"/{reportFooterId}";
        }
        System.Console.WriteLine($"Calling {url}");

        void func() => toaster.Success("Το Υποσέλιδο άλλαξε επιτυχώς");
        MethodResult<int?> result = await _http.GetJson<int?>(url, func);

        return result.Model;
    }

}
