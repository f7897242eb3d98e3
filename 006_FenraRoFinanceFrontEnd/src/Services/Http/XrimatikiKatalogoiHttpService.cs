/*
 * Client for the financial-catalogue endpoints. It builds each URL from a fixed base path plus a
 * route name, sends the request through CrudHttpClient, and shows an error toast on failure for
 * every request it makes. Two public methods share a single search endpoint. One fills in the
 * search parameters itself from a debtor id and year, and the other takes the caller's parameters
 * unchanged. The menu methods return empty lists.
 */
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Extensions;
using FenraRo.Finance.FrontEnd.ViewModels;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace FenraRo.Finance.FrontEnd.Services.Http;
/// <summary>
/// Unlike the triplotipa client, this class has no base class, so it keeps its own client and
/// toaster references.
/// </summary>
public class XrimatikiKatalogoiHttpService : IHttpListService<XrimatikosKatalogosListDto>
{
    protected readonly CrudHttpClient _crudHttpClient;
    protected readonly IToaster _toasterSrv;
    private const string _baseUrl = "/api/xrimatikoiKatalogoi/";
    public XrimatikiKatalogoiHttpService(CrudHttpClient crudHttpClient, IToaster toaster)
    {
        _toasterSrv = toaster;
        _crudHttpClient = crudHttpClient;

    }
    public async Task<Subset<XrimatikosKatalogosListDto>> PagedAndSorted(SubsetRequest subset)
    {
        var url = _baseUrl + nameof(PagedAndSorted);
        var filteredList = await _crudHttpClient.PostJson<Subset<XrimatikosKatalogosListDto>>(url, subset, null, onError: (url, ex) =>
        {
            _toasterSrv.Error(exception: ex, message: "Σφάλμα στην φόρτωση των δεδομένων: " + ex);

        });
        return (filteredList);
    }

    public async Task<ICollection<FilterCriteriaDto>> DynamicFilters()
    {
        var url = _baseUrl + "GetDynamicFilters";
        var list = await _crudHttpClient.GetJson<ICollection<FilterCriteriaDto>>(url, onError: (url, ex) =>
        {
            _toasterSrv.Error(exception: ex, message: "Σφάλμα στην φόρτωση των φίλτρων: " + ex);
        });

        return list;
    }
    /// <summary>
    /// Posts the preset filter names to the same route as the parameterless overload. Unlike the
    /// triplotipa version, it shows an error toast when the request fails.
    /// </summary>
    public async Task<ICollection<FilterCriteriaDto>> DynamicFilters(List<string> presetFilters)
    {
        var url = _baseUrl + "GetDynamicFilters";
        var list = await _crudHttpClient.PostJson<ICollection<FilterCriteriaDto>>(url, presetFilters, onError: (url, ex) =>
        {
            _toasterSrv.Error(exception: ex, message: "Σφάλμα στην φόρτωση των φίλτρων: " + ex);
        });

        return list;
    }

    public async Task<ICollection<string>> GetColumnOrderings()
    {
        var url = _baseUrl + "GetColumnOrderings";
        var list = await _crudHttpClient.GetJson<ICollection<string>>(url, onError: (url, ex) =>
        {
            _toasterSrv.Error(exception: ex, message: "Σφάλμα στην φόρτωση των φίλτρων: " + ex);
        });
        return list;
    }

    /// <summary>
    /// This shortcut fills only the debtor and year fields. It posts to the route named after
    /// GetXrimatikosKatalogosEggrafesInfo, so both methods reach the same endpoint.
    /// </summary>
    public async Task<XrimatikosKatalogosEggrafesInfoListResponse> GetXrimatikosKatalogosEggrafesInfoByOfeilethsId(long ofeilethsId, int etosId)
    {
        var url = _baseUrl + nameof(GetXrimatikosKatalogosEggrafesInfo);
        var payload = new XrimatikosKatalogosEggrafhInfoSearchParamsDto()
        {
            OfeilethsID = ofeilethsId,
            EtosID = etosId
        };

        var result = await _crudHttpClient.PostJson<XrimatikosKatalogosEggrafesInfoListResponse>(url, payload, onError: (url, ex) =>
        {
            _toasterSrv.Error(exception: ex, message: "Σφάλμα στην φόρτωση των καταλόγων του οφειλέτη: " + ex);
        });

        return result;

    }
    /// <summary>
    /// Sends the caller's search parameters unchanged and shows a more general error message than
    /// the per-debtor shortcut.
    /// </summary>
    public async Task<XrimatikosKatalogosEggrafesInfoListResponse> GetXrimatikosKatalogosEggrafesInfo(XrimatikosKatalogosEggrafhInfoSearchParamsDto searchParams)
    {
        var url = _baseUrl + nameof(GetXrimatikosKatalogosEggrafesInfo);
       

        var result = await _crudHttpClient.PostJson<XrimatikosKatalogosEggrafesInfoListResponse>(url, searchParams, onError: (url, ex) =>
        {
            _toasterSrv.Error(exception: ex, message: "Σφάλμα στην φόρτωση των καταλόγων : " + ex);
        });

        return result;

    }

    public async Task<XrimatikosKatalogosSelectionResponseDto> GetFilteredXrimatikousKatalogousSelection(XrimatikosKatalogosSelectionRequestDto request)
    {
        // The route name again comes from nameof, so renaming this method also changes the
        // endpoint it calls.
        var url = _baseUrl + nameof(GetFilteredXrimatikousKatalogousSelection);

        var result = await _crudHttpClient.PostJson<XrimatikosKatalogosSelectionResponseDto>(url, request, onError: (url, ex) =>
        {
            _toasterSrv.Error(exception: ex, message: "Σφάλμα στην φόρτωση των δεδομένων: " + ex);
        });

        return result;
    }


/// <summary>
/// Both menu methods return a new empty list and ignore the value of anyItemSelected.
/// </summary>
public List<MenuItem> GetLeitourgiesMenu(bool anyItemSelected)
    {
        return new List<MenuItem>();
    }

    public List<MenuItem> GetEktyposeisMenu(bool anyItemSelected)
    {
        return new List<MenuItem>();
    }
}
