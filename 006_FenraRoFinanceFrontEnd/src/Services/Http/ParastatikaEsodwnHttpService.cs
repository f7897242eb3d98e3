/*
 * Front-end client for income documents at /api/ParastatikaEsodon/, built on
 * BaseHttpSeviceWithReports. The paging, filter and column-ordering calls that IHttpListService
 * requires are forwarded unchanged to the injected TriplotipaHttpService, so list rows are
 * TriplotipoListDto from that service's endpoints. Saving, cancelling, creating a cancelling
 * document, PDF export, charge lookup and myDATA submission use this service's own URLs. Most of
 * its own calls pass no error callback, so failures are not toasted here; the charge lookup is the
 * exception.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using FenraRo.Finance.FrontEnd.ViewModels;
using System.Net.Http.Json;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Core.Models;
using MyData.Core.AadeModels;

namespace FenraRo.Finance.FrontEnd.Services.Http;
public class ParastatikaEsodwnHttpService : BaseHttpSeviceWithReports, IHttpListService<TriplotipoListDto>
{
    /// <summary>
    /// Supplies every list-related call; see the delegating methods below.
    /// </summary>
    TriplotipaHttpService _triplotipaHttpService;
    protected override string baseUrl { get; set; } = "/api/ParastatikaEsodon/";

    public ParastatikaEsodwnHttpService(CrudHttpClient crudHttpClient, IToaster toaster, TriplotipaHttpService triplotipaHttpService)
    : base(crudHttpClient, toaster)
    {
        _triplotipaHttpService = triplotipaHttpService;
    }

    public async Task<Core.Abstractions.Response<TriplotipoDto>> SaveAsync(TriplotipoDto model)
    {
        string url = $"{baseUrl}save";

        // Both callbacks are null, so any feedback comes from the returned Response wrapper and
        // the caller.
        return await _crudHttpClient.PostJson<Core.Abstractions.Response<TriplotipoDto>>(url, model, null, null);
    }

    public async Task<TriplotipoDto?> Akirosi(long id)
    {
        // Cancellation is a GET with the id in the path; id 15 gives
        // /api/ParastatikaEsodon/Akirosi/15. Only a success callback is set.
        string url = $"{baseUrl}Akirosi/{id}";

        return await _crudHttpClient.GetJson<TriplotipoDto>(url, ()=> _toasterSrv.Success("Η ακύρωση ολοκληρώθηκε επιτυχώς"), null);
    }

    public async Task<TriplotipoDto?> CreateAkirotiko(long id)
    {
        string url = $"{baseUrl}CreateAkirotiko/{id}";

        // Shows the same cancellation-success toast as Akirosi.
        return await _crudHttpClient.GetJson<TriplotipoDto>(url, () => _toasterSrv.Success("Η ακύρωση ολοκληρώθηκε επιτυχώς"), null);
    }

    public async Task<byte[]?> GetListWithYpoloipaBySubsetRequestPdf(Core.Abstractions.Subset.SubsetRequest subsetRequest, int ektypotikoId)
    {
        // The report id travels in the query string and the subset request (filters, paging,
        // sorting) in the body. With ektypotikoId 3 the POST goes to
        // /api/ParastatikaEsodon/listWithYpoloipa/PdfBytes?reportId=3, and the reply is read as a
        // byte array.
        string url = $"{baseUrl}listWithYpoloipa/PdfBytes?reportId={ektypotikoId}";

        return await _crudHttpClient.PostJson<byte[]>(url, subsetRequest, null, null);
    }

    public List<MenuItem> GetEktyposeisMenu(bool anyItemSelected)
    {
        return new List<MenuItem>
        {
            new MenuItem{ SectionId = (int)TiposEggrafou.Esoda_Parastatiko, Title = "Επιλεγμένο παραστατικό", IsDisabled = !anyItemSelected},
            new MenuItem{ SectionId = (int)TiposEggrafou.Esoda_ParastatikaList, Title = "Λίστα"},
            new MenuItem{ SectionId = (int)TiposEggrafou.Esoda_ParastatikaMeYpoloipoList, Title = "Λίστα με υπόλοιπα"}
        };
    }

    public async Task<Core.Abstractions.Subset.Subset<TriplotipoListDto>?> PagedAndSorted(Core.Abstractions.Subset.SubsetRequest subset)
    {
        return await _triplotipaHttpService.PagedAndSorted(subset);
    }

    public async Task<ICollection<FilterCriteriaDto>?> DynamicFilters()
    {
        return await _triplotipaHttpService.DynamicFilters();
    }

    public async Task<ICollection<FilterCriteriaDto>?> DynamicFilters(List<string> presetFilters)
    {
        return await _triplotipaHttpService.DynamicFilters(presetFilters);
    }

    public async Task<ICollection<string>?> GetColumnOrderings()
    {
        return await _triplotipaHttpService.GetColumnOrderings();
    }

    public List<MenuItem> GetLeitourgiesMenu(bool anyItemSelected)
    {
        return new List<MenuItem>();
    }

    public async Task<List<XreoseisGiaEispraxhParastatikouDto>?> GetEggrafesGiaEispraxhParastatikou(SearchPagingDto searchPagingDto)
    {
        string url = $"{baseUrl}GetEggrafesGiaEispraxhParastatikou";

        return await _crudHttpClient.PostJson<List<XreoseisGiaEispraxhParastatikouDto>>(url, searchPagingDto,
            null,
            (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των χρεώσεων: {ex}"));
    }

    internal async Task<ResponseDoc> SendToMyDataAsync(long id)
    {
        string url = $"{baseUrl}SendToMyData/{id}";

        // Returns the myDATA ResponseDoc the server sends back, with no toast either way.
        return await _crudHttpClient.GetJson<ResponseDoc>(url, null, null);
    }
}
