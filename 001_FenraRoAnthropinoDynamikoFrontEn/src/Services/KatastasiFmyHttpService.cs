/*
 * Client-side wrapper over the /api/KatastasiFmy endpoints for one FMY statement: it fetches
 * totals, employee rows, payroll calculations and errors, saves an employee row, and starts file
 * downloads. Most methods build their URL from baseUrl, which the constructor sets once, and pass
 * it to the inherited httpSvc. Every call hands over toasterShowError as its error callback. Paged
 * queries send a SubsetRequest as a POST body, while id lookups place the ids in a GET path.
 * Methods that return data unwrap the response's Model.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.Core.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System.Net.Http.Json;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

public class KatastasiFmyHttpService : CrudHttpService<KatastasiFmyDto, int>
{
    /// <summary>
    /// Sets the route prefix that the methods below append their action names to.
    /// </summary>
    public KatastasiFmyHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider)
        => baseUrl = "/api/KatastasiFmy";

    public async Task<List<SynolaTypouApodoxonFmyDto>> GetSynolaKatastasiFmyByTyposApodoxon(int katastasiFmyId)
    {
        // For katastasiFmyId 5 this gives
        // "/api/KatastasiFmy/GetSynolaKatastasiFmyByTyposApodoxon/5".
        var url = baseUrl + $"/GetSynolaKatastasiFmyByTyposApodoxon/{katastasiFmyId}";
        return (await httpSvc.GetJson<List<SynolaTypouApodoxonFmyDto>>(url, null, toasterShowError)).Model;
    }

    public async Task<Subset<KatastasiFmyErgazomenosDto>> GetGroupedErgazomenoiFmy(SubsetRequest subsetRequest)
    {
        var url = baseUrl + $"/GetGroupedErgazomenoiFmy";
        // The paging and filter criteria travel in the POST body rather than the query string.
        var result = await httpSvc.PostJson<Subset<KatastasiFmyErgazomenosDto>>(url, subsetRequest, null, toasterShowError);
        return result.Model;
    }

    public async Task DownloadErgazomenoiToExcel(SubsetRequest subsetRequest)
    {
        var url = baseUrl + $"/DownloadErgazomenoiToExcel";
        // The SubsetRequest is sent as the download body, so the exported rows follow the same
        // criteria as the grid query.
        await httpSvc.DownloadFile(url, subsetRequest, onError: toasterShowError);
    }

    public async Task<Subset<YpologismosMisthodosiasDto>> GetMisthodosiesKatastasisFmy(SubsetRequest subsetRequest)
    {
        var url = baseUrl + $"/GetMisthodosiesKatastasisFmy";
        var response = await httpSvc.PostJson<Subset<YpologismosMisthodosiasDto>>(url, subsetRequest, null, toasterShowError);
        return response.Model;
    }

    public async Task<List<KatastasiFmyErgazomenosDto>> GetSynolaFmyErgazomenou(int katastasiFmyId, int ergazomenosId)
    {
        // The statement id comes first in the path, then the employee id.
        var url = baseUrl + $"/GetSynolaFmyErgazomenou/{katastasiFmyId}/{ergazomenosId}";
        return (await httpSvc.GetJson<List<KatastasiFmyErgazomenosDto>>(url, null, toasterShowError)).Model;
    }

    public async Task ExportFmyArcheio(int katastasiFmyId)
    {
        var url = baseUrl + $"/ExportFmyArcheio/{katastasiFmyId}";
        // Passes null as the body because the statement id already sits in the path.
        await httpSvc.DownloadFile(url, null, toasterShowError);
    }

    public async Task ExportKatastasiErgazomenonFmyPdf(SubsetRequest subsetRequest)
    {
        // Skips baseUrl and points at a separate report route with no leading slash.
        var url = $"MisthodosiaViewReports/KatastasiFmyErgazomenou";
        await httpSvc.DownloadFile(url, subsetRequest, onError: toasterShowError);
    }

    public async Task<KatastasiFmyErgazomenosDto> UpdateKatastasiFmyErgazomenos(KatastasiFmyErgazomenosDto dto)
    {
        var url = $"{baseUrl}/UpdateKatastasiFmyErgazomenos";
        return (await httpSvc.PostJson<KatastasiFmyErgazomenosDto>(url, dto, null, toasterShowError)).Model;
    }

    public async Task<List<FmySfalma>> GetKatastasiFmySfalmata(int katastasiFmyId)
    {
        var url = baseUrl + $"/GetKatastasiFmySfalmata/{katastasiFmyId}";
        return (await httpSvc.GetJson<List<FmySfalma>>(url, null, toasterShowError)).Model;
    }
}
