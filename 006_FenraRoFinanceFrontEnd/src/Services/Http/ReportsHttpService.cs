/*
 * Lists the printable report templates for a document type by calling
 * /api/ReportTypes/{id}/Reports, where id is the TiposEggrafou value cast to int. Errors raise a
 * toast; success is silent.
 */
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Printing;
using System.Net.Http.Json;

namespace FenraRo.Finance.FrontEnd.Services.Http;

public class ReportsHttpService
{
    protected readonly CrudHttpClient _crudHttpClient;
    protected readonly IToaster _toasterSrv;
    private const string _baseUrl = "/api/reports/";

    public ReportsHttpService(CrudHttpClient crudHttpClient, IToaster toaster)
    {
        _toasterSrv = toaster;
        _crudHttpClient = crudHttpClient;
    }

    public async Task<List<ReportDto>?> GetEktypotikaAsync(TiposEggrafou typosEggrafouId)
    {
        string url = $"/api/ReportTypes/{(int)typosEggrafouId}/Reports";
        // Writes the built URL to the console before the request is sent.
        Console.WriteLine(url);

        return await _crudHttpClient.GetJson<List<ReportDto>>(url,
            () => { },
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα κατά την άντληση των εκτυπωτικών"));
    }
}
