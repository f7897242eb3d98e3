/*
 * Serves the oikothen list screen through IHttpListService. Paging, sorting and dynamic filters go
 * to /api/oikothenlist/ through CrudHttpClient, with error callbacks that raise toasts. The menu
 * methods build fixed action and print entries locally without calling the server. Unlike
 * OikothenHttpService, this class holds its own client and toaster rather than inheriting them.
 */
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.Core.Abstractions.Oikothen;
using FenraRo.Finance.FrontEnd.ViewModels;
using System.Net.Http.Json;
using System.Text.Json;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;

namespace FenraRo.Finance.FrontEnd.Services.Http;

public class OikothenListHttpService : IHttpListService<OikothenListDto>
{
    protected readonly CrudHttpClient _crudHttpClient;
    protected readonly IToaster _toasterSrv;
    private const string _baseUrl = "/api/oikothenlist/";

    public OikothenListHttpService(IToaster toasterSrv, CrudHttpClient crudHttpClient)
    {
        _toasterSrv = toasterSrv;
        _crudHttpClient = crudHttpClient;
    }

    public async Task<Core.Abstractions.Subset.Subset<OikothenListDto>?> PagedAndSorted(Core.Abstractions.Subset.SubsetRequest subset)
    {
        string url = $"{_baseUrl}GetSubset";

        return await _crudHttpClient.PostJson<Core.Abstractions.Subset.Subset<OikothenListDto>?>(url, subset,
            null,
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των δεδομένων"));
    }

    public async Task<ICollection<FilterCriteriaDto>?> DynamicFilters()
    {
        string url = $"{_baseUrl}DynamicFilters";

        return await _crudHttpClient.GetJson<ICollection<FilterCriteriaDto>?>(url,
            null,
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των φίλτρων"));
    }

    /// <summary>
    /// POST variant that sends the preset filter names as the body to the same URL the GET overload
    /// uses.
    /// </summary>
    public async Task<ICollection<FilterCriteriaDto>?> DynamicFilters(List<string> presetFilters)
    {
        string url = $"{_baseUrl}DynamicFilters";

        return await _crudHttpClient.PostJson<ICollection<FilterCriteriaDto>?>(url, presetFilters,
            null,
            (url, ex) => _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των φίλτρων"));
    }

    public async Task<ICollection<string>?> GetColumnOrderings()
    {
        return new List<string>();
    }

    /// <summary>
    /// The single action entry stays enabled whatever anyItemSelected is, so the menu itself does
    /// not block acting on SectionId 1 with nothing selected.
    /// </summary>
    public List<MenuItem> GetLeitourgiesMenu(bool anyItemSelected)
    {
        return new List<MenuItem>
        {
            new MenuItem{ SectionId = 1, Title = "Ακύρωση επιλεγμένων", IsDisabled = false},
        };
    }

    /// <summary>
    /// SectionIds come from TiposEggrafou, so a print handler can map the chosen entry straight to
    /// a document type; both entries are enabled regardless of selection.
    /// </summary>
    public List<MenuItem> GetEktyposeisMenu(bool anyItemSelected)
    {
        return new List<MenuItem>
        {
            new MenuItem{ SectionId = (int)TiposEggrafou.Oikothen, Title = "Επιλεγμένο οίκοθεν", IsDisabled = false},
            new MenuItem{ SectionId = (int)TiposEggrafou.OikothenList, Title = "Λίστα Οίκοθεν", IsDisabled = false},
        };
    }
}
