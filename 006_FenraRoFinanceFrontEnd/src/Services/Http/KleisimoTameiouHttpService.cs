/*
 * Talks to the KleisimoTameiou API for the front end, using the baseUrl property it overrides from
 * BaseHttpSeviceWithReports as the prefix for every request. PagedAndSorted, the DynamicFilters
 * pair and GetColumnOrderings supply the grid, and all of them go to the server. Records are
 * reached through GetByGrammatioIdAsync, GetOikothenForAkirosExists and Save. Unlike the sibling
 * services, these calls pass only a URL and body to CrudHttpClient, with no error-toast callback.
 * The printing menu is built locally from TiposEggrafou values.
 */
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.KleisimoTameiou;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.WebUtilities;
using Sotsera.Blazor.Toaster;
using System.Net.Http.Json;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;

namespace FenraRo.Finance.FrontEnd.Services.Http;

public class KleisimoTameiouHttpService(CrudHttpClient crudHttpClient, IToaster toaster)
    : BaseHttpSeviceWithReports(crudHttpClient, toaster), IHttpListService<KleisimoTameiouListDto>
{
    /// <summary>
    /// Replaces the base prefix; it has no leading slash, and each method appends an action name,
    /// so GetByGrammatioIdAsync(42) builds api/KleisimoTameiou/GetByGrammatioId/42.
    /// </summary>
    protected override string baseUrl { get; set; } = "api/KleisimoTameiou/";

    #region List Grid Updates

    /// <summary>
    /// The GET overload asks for filters without presets.
    /// </summary>
    public async Task<ICollection<FilterCriteriaDto>> DynamicFilters()
    {
        string url = baseUrl + "GetDynamicFilters";
        return await crudHttpClient.GetJson<ICollection<FilterCriteriaDto>>(url);
    }

    /// <summary>
    /// Posts the preset filter names to the same GetDynamicFilters action used by the GET overload.
    /// </summary>
    public async Task<ICollection<FilterCriteriaDto>> DynamicFilters(List<string> presetFilters)
    {
        string url = baseUrl + "GetDynamicFilters";
        return await crudHttpClient.PostJson<ICollection<FilterCriteriaDto>>(url, presetFilters);
    }


    /// <summary>
    /// Unlike the sibling services, orderings here are fetched from the server.
    /// </summary>
    public async Task<ICollection<string>> GetColumnOrderings()
    {
        string url = baseUrl + "GetColumnOrderings";
        return await crudHttpClient.GetJson<ICollection<string>>(url);
    }
    #endregion

    /// <summary>
    /// Each entry pairs a Greek title with a SectionId that carries a TiposEggrafou value cast to
    /// int; anyItemSelected does not change the list, which always holds four entries.
    /// </summary>
    public  List<MenuItem> GetEktyposeisMenu(bool anyItemSelected)
    {
        var ret = new List<MenuItem>
        {
            new MenuItem
            {
                Title = "Εκτύπωση Γραμματίου",
                SectionId = (int)TiposEggrafou.Esoda_GrammatioEispraxhs,
            },
            new MenuItem
            {
                Title = "Εκτύπωση Τριπλοτύπου",
                SectionId = (int)TiposEggrafou.Esoda_Triplotipo,
            },
            new MenuItem
            {
                Title = "Λίστα αποδείξεων",
                SectionId = (int)TiposEggrafou.Esoda_KatastasiApodixeon
            },
             new MenuItem
            {
                Title = "Λίστα αποδείξεων αναλυτική",
                SectionId = (int)TiposEggrafou.Esoda_KatastasiApodixeonAnalytika
            }
        };
        return ret;
    }

    /// <summary>
    /// No operations are offered, so an empty list is returned every time.
    /// </summary>
    public List<MenuItem> GetLeitourgiesMenu(bool anyItemSelected)
    {
        return [

        ];
    }

    public async Task<Subset<KleisimoTameiouListDto>?> PagedAndSorted(SubsetRequest subset)
    {
        string url = $"{baseUrl}PagedAndSorted";
        return await crudHttpClient.PostJson<Subset<KleisimoTameiouListDto>>(url, subset);
    }

    /// <summary>
    /// A null grammatioId interpolates to nothing, giving api/KleisimoTameiou/GetByGrammatioId/
    /// with an empty last segment.
    /// </summary>
    public async Task<KleisimoTameiouDto?> GetByGrammatioIdAsync(long? grammatioId)
    {
        var url = $"{baseUrl}GetByGrammatioId/{grammatioId}";
        return await crudHttpClient.GetJson<KleisimoTameiouDto?>(url);
    }

    public async Task<bool> GetOikothenForAkirosExists()
    {
        var url = $"{baseUrl}GetOikothenForAkirosExists";
        return await crudHttpClient.GetJson<bool>(url);
    }

    /// <summary>
    /// Posts the whole DTO and returns the server's Response wrapper around the saved
    /// KleisimoTameiouDto.
    /// </summary>
    public async Task<Response<KleisimoTameiouDto>> Save(KleisimoTameiouDto dto)
    {
        var url = $"{baseUrl}Save";
        return await crudHttpClient.PostJson<Response<KleisimoTameiouDto>>(url, dto);
    }
}
