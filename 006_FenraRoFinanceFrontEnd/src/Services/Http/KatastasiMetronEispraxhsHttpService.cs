/*
 * Wraps the katastasimetroneispraxhs API endpoints for the front end. Each async method builds a
 * URL from the shared _baseUrl constant plus an action name and sends it through the injected
 * CrudHttpClient as a GET or POST. It also passes a callback that reports failures through the
 * toaster with a Greek message. The list-service members feed a grid: PagedAndSorted posts a
 * SubsetRequest, while the DynamicFilters overloads and GetDynamicFiltersDataSets load filter
 * definitions and their value sets. Column orderings and both menus are answered locally, with no
 * request.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.MetraEispraksis;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.FrontEnd.ViewModels;
using Sotsera.Blazor.Toaster;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;

namespace FenraRo.Finance.FrontEnd.Services.Http;

/// <summary>
/// Inherits BaseHttpSeviceWithReports but keeps its own references to the client and toaster, and
/// every method below uses those references.
/// </summary>
public class KatastasiMetronEispraxhsHttpService : BaseHttpSeviceWithReports, IHttpListService<KatastasiMetronEispraxhsListDto>
{
    protected readonly CrudHttpClient _crudHttpClient;
    protected readonly IToaster _toasterSrv;
    
    /// <summary>
    /// Every endpoint URL is this prefix plus an action name, so it ends with a slash; for example,
    /// GetById(7) requests /api/katastasimetroneispraxhs/GetById/7.
    /// </summary>
    private const string _baseUrl = $"/api/katastasimetroneispraxhs/";

    public KatastasiMetronEispraxhsHttpService(IToaster toasterSrv, CrudHttpClient crudHttpClient)
        : base(crudHttpClient, toasterSrv)
    {
        _toasterSrv = toasterSrv;
        _crudHttpClient = crudHttpClient;
    }
    
    public async Task<KatastasiMetronEispraxhsResponse> GetById(int Id)
    {
        string url = $"{_baseUrl}GetById/{Id}";
        // The third argument is the failure callback: it receives the URL and the exception and
        // shows the exception in an error toast with the loading message.
        return await _crudHttpClient.GetJson<KatastasiMetronEispraxhsResponse>(url, null, (url, ex) =>
        {
            _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση της Κατάστασης");
        });
    }
    
    public async Task<List<KatastasiMetronEispraxhsDetailDto>> GetDetailsByID(int Id)
    {
        string url = $"{_baseUrl}GetDetailsByID/{Id}";
        return await _crudHttpClient.GetJson<List<KatastasiMetronEispraxhsDetailDto>>(url, null, (url, ex) =>
        {
            _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση της Κατάστασης");
        });
    }
    
    /// <summary>
    /// Sends the SubsetRequest as the POST body to the GetSubset action and reads back a Subset of
    /// list rows, declared nullable.
    /// </summary>
    public async Task<Subset<KatastasiMetronEispraxhsListDto>?> PagedAndSorted(SubsetRequest subset)
    {
        string url = $"{_baseUrl}GetSubset";
        return await _crudHttpClient.PostJson<Subset<KatastasiMetronEispraxhsListDto>>(url, subset, null, (url, ex) =>
        {
            _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των δεδομένων");
        });
    }

    /// <summary>
    /// The parameterless overload fetches filter definitions with a plain GET.
    /// </summary>
    public async Task<ICollection<FilterCriteriaDto>?> DynamicFilters()
    {
        string url = $"{_baseUrl}DynamicFilters";
        return await _crudHttpClient.GetJson<ICollection<FilterCriteriaDto>>(url, null, (url, ex) =>
        {
            _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των φίλτρων");
        });
    }

    /// <summary>
    /// Same DynamicFilters action as the GET overload, but posts the preset filter names in the
    /// body.
    /// </summary>
    public async Task<ICollection<FilterCriteriaDto>?> DynamicFilters(List<string> presetFilters)
    {
        string url = $"{_baseUrl}DynamicFilters";
        return await _crudHttpClient.PostJson<ICollection<FilterCriteriaDto>>(url, presetFilters, null, (url, ex) =>
        {
            _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των φίλτρων");
        });
    }

    public async Task<ICollection<FilterCriteriaDto>?> GetDynamicFiltersDataSets(List<FilterCriteriaDto> filters)
    {
        string url = $"{_baseUrl}DynamicFiltersDataSets";
        return await _crudHttpClient.PostJson<ICollection<FilterCriteriaDto>>(url, filters, null, (url, ex) =>
        {
            // Unlike the other handlers here, this message also appends the exception's string
            // form after the colon.
            _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των φίλτρων: " + ex);
        });
    }

    /// <summary>
    /// Returns id/name pairs from GetEidiMetrwnList; its failure toast reuses the filter-loading
    /// message.
    /// </summary>
    public async Task<ICollection<KeyValuePair<int, string>>?> GetEidiMetrwnList()
    {
        string url = $"{_baseUrl}GetEidiMetrwnList";
        return await _crudHttpClient.GetJson<ICollection<KeyValuePair<int, string>>>(url, null, (url, ex) =>
        {
            _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των φίλτρων");
        });
    }

    /// <summary>
    /// Posts the new DTO to the Create action and reads back an int from the response.
    /// </summary>
    public async Task<int> Create(KatastasiMetronEispraxhsDto dto)
    {
        string url = $"{_baseUrl}Create";

        return await _crudHttpClient.PostJson<int>(url, dto, null, (url, ex) =>
        {
            _toasterSrv.Error(ex, "Σφάλμα στην δημιουργία Κατάστασης");
        });
    }

    public async Task<ICollection<string>> GetColumnOrderings()
    {
        // No ordering endpoint is called; an empty collection is returned without awaiting
        // anything.
        return [];
    }
    
    /// <summary>
    /// Both menus are built empty, whatever anyItemSelected is.
    /// </summary>
    public List<MenuItem> GetLeitourgiesMenu(bool anyItemSelected)
    {
        return new List<MenuItem>
        {

        };        
    }
    
    public List<MenuItem> GetEktyposeisMenu(bool anyItemSelected)
    {
        return new List<MenuItem>
        {
        };
    }
}
