/*
 * Provides list-grid data from the metraeispraxhs API: PagedAndSorted posts a SubsetRequest to
 * GetSubset, and the DynamicFilters overloads and GetDynamicFiltersDataSets fetch filter
 * definitions and their value sets. Each request goes through the injected CrudHttpClient with a
 * callback that reports failures as an error toast. Column orderings and the two menus are
 * produced locally, with no request. It implements IHttpListService directly, without a reports
 * base class.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.MetraEispraksis;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.FrontEnd.ViewModels;
using Sotsera.Blazor.Toaster;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;

namespace FenraRo.Finance.FrontEnd.Services.Http;

public class MetroEispraxhsHttpService : IHttpListService<MetroEispraxhsListDto>
{
    protected readonly CrudHttpClient _crudHttpClient;
    protected readonly IToaster _toasterSrv;
    
    /// <summary>
    /// Ends with a slash so action names append directly, as in /api/metraeispraxhs/GetSubset.
    /// </summary>
    private const string _baseUrl = $"/api/metraeispraxhs/";

    public MetroEispraxhsHttpService(IToaster toasterSrv, CrudHttpClient crudHttpClient)
    {
        _toasterSrv = toasterSrv;
        _crudHttpClient = crudHttpClient;
    }

    public async Task<Subset<MetroEispraxhsListDto>?> PagedAndSorted(SubsetRequest subset)
    {
        string url = $"{_baseUrl}GetSubset";
        return await _crudHttpClient.PostJson<Subset<MetroEispraxhsListDto>>(url, subset, null, (url, ex) =>
        {
            _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των δεδομένων");
        });
    }

    public async Task<ICollection<FilterCriteriaDto>?> DynamicFilters()
    {
        string url = $"{_baseUrl}DynamicFilters";
        return await _crudHttpClient.GetJson<ICollection<FilterCriteriaDto>>(url, null, (url, ex) =>
        {
            _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των φίλτρων");
        });
    }

    /// <summary>
    /// Same action as the GET overload, but posts the preset filter names in the body.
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
            // This toast also appends the exception's string form after the colon.
            _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των φίλτρων: " + ex);
        });
    }

    /// <summary>
    /// Returns an empty collection immediately; no ordering endpoint is called.
    /// </summary>
    public async Task<ICollection<string>> GetColumnOrderings()
    {
        return [];
    }
    
    /// <summary>
    /// The operations menu is always empty, whatever anyItemSelected is.
    /// </summary>
    public List<MenuItem> GetLeitourgiesMenu(bool anyItemSelected)
    {
        return new List<MenuItem>
        {

        };        
    }
    

    /// <summary>
    /// The printing menu holds one MenuItem with every property at its default; anyItemSelected is
    /// not consulted.
    /// </summary>
    public List<MenuItem> GetEktyposeisMenu(bool anyItemSelected)
    {
        return new List<MenuItem>
        {
           new MenuItem()
        };
    }
}
