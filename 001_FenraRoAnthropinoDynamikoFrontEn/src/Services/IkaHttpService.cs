/*
 * Client for the /api/Ika endpoints that fetches lookup lists, specialty data, coverage packages
 * and paged OSYK data. Three lookup lists have a paired Cached method, which stores the first
 * fetched result in a private field and returns that same list on later calls for the life of this
 * instance. The other methods query the server on every call, using GET for fixed lists and POST
 * where a request body is sent.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

public class IkaHttpService : BaseHttpService
{
    /// <summary>
    /// Lazy caches for the three lookup lists; null means not fetched yet, so if the server call
    /// yields null, the next Cached call fetches again.
    /// </summary>
    private List<IkaKadApdDto> ikaKads;
    private List<IkaTyposApodochonDto> ikaTypoiApodochon;
    private List<IkaEidikiPeriptosiDto> ikaEidikesPeriptoseis;

    public IkaHttpService(
        CrudHttpClient http,
        IServiceProvider serviceProvider
        ) : base(http, serviceProvider)
    {
        baseUrl = "/api/Ika";
    }

    public async Task<List<IkaKadApdDto>> GetIkaKadApd()
    {
        var url = $"{baseUrl}/IkaKadApd";
        var response = await httpSvc.GetJson<List<IkaKadApdDto>>(url, null, toasterShowError);
        return response.Model;
    }

    public async Task<List<IkaKadApdDto>> GetIkaKadApdCached()
    {
        if (ikaKads == null)
        {
            ikaKads = await GetIkaKadApd();
        }
        // Returns the stored instance itself, so changes a caller makes to the list are seen by
        // every later caller.
        return ikaKads;
    }

    public async Task<List<IkaTyposApodochonDto>> GetIkaTypoiApodoxwn()
    {
        var url = $"{baseUrl}/IkaTypoiApodoxwn";
        var response = await httpSvc.GetJson<List<IkaTyposApodochonDto>>(url, null, toasterShowError);
        return response.Model;
    }

    public async Task<List<IkaTyposApodochonDto>> GetIkaTypoiApodoxwnCached()
    {
        if (ikaTypoiApodochon == null)
        {
            ikaTypoiApodochon = await GetIkaTypoiApodoxwn();
        }
        return ikaTypoiApodochon;
    }

    public async Task<List<IkaEidikiPeriptosiDto>> GetIkaEidikesPeriptoseis()
    {
        var url = $"{baseUrl}/IkaEidikesPeriptoseis";
        var response = await httpSvc.GetJson<List<IkaEidikiPeriptosiDto>>(url, null, toasterShowError);
        return response.Model;
    }

    public async Task<List<IkaEidikiPeriptosiDto>> GetIkaEidikesPeriptoseisCached()
    {
        if (ikaEidikesPeriptoseis == null)
        {
            ikaEidikesPeriptoseis = await GetIkaEidikesPeriptoseis();
        }
        return ikaEidikesPeriptoseis;
    }

    public async Task<IkaEidikotitaResponseDto> GetIkaEidikotites(IkaEidikotitaRequestDto request)
    {
        var url = $"{baseUrl}/IkaEidikotites";
        // POST because the request DTO travels in the body.
        var response = await httpSvc.PostJson<IkaEidikotitaResponseDto>(url, request, null, toasterShowError);
        return response.Model;
    }

    public async Task<Subset<IkaPaketoKalypsisListDto>> GetIkaPaketaKalypsisSubset(SubsetRequest request)
    {
        var url = $"{baseUrl}/IkaPaketaKalypsis/GetListSubset";
        var response = await httpSvc.PostJson<Subset<IkaPaketoKalypsisListDto>>(url, request, null, toasterShowError);
        return response.Model;
    }

    public async Task<List<IkaPaketoKalypsisListDto>> GetIkaPaketaKalypsisByIds(int[] kpkIds)
    {
        var url = $"{baseUrl}/IkaPaketaKalypsis/GetIkaPaketaKalypsisByIds";
        // The id array itself is sent as the request body, with no wrapper object.
        var response = await httpSvc.PostJson<List<IkaPaketoKalypsisListDto>>(url, kpkIds, null, toasterShowError);
        return response.Model;
    }
    public async Task<Subset<IkaOsykDto>> GetOsykSubset(SubsetRequest subsetRequest)
    {
        // Like GetIkaPaketaKalypsisSubset, the SubsetRequest is posted as the body and a Subset of
        // IkaOsykDto is read back.
        var url = $"{baseUrl}/GetOsykSubset";
        var response = await httpSvc.PostJson<Subset<IkaOsykDto>>(url, subsetRequest, null, toasterShowError);
        return response.Model;
    }
}
