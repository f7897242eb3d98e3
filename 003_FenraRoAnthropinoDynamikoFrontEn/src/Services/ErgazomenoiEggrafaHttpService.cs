/*
 * Client-side wrapper for the employee document endpoints under "/api/ErgazomenoiEggrafa", built
 * on the inherited CRUD HTTP service. Each method builds its address from baseUrl plus an action
 * name and any route values, then calls one verb helper on httpSvc: GetJson, PostJson, PutJson,
 * PostFiles or DownloadFile. Errors are routed to the shared toasterShowError callback, and write
 * operations also pass a success toast. Methods with a return type hand back the response
 * wrapper's Model, while the rest only await completion.
 */
#region

using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.Blazor.NorlaVex.Models.Dto;
using FenraRo.Dms.Core;
using Microsoft.Extensions.Options;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;

#endregion

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class ErgazomenoiEggrafaHttpService : CrudHttpService<ErgazomenosEggrafoDto, int>
{
    #region Constructors

    /// <summary>
    /// Every address in this class is built from baseUrl, so setting it here, before any method
    /// runs, determines which server controller each call reaches.
    /// </summary>
    public ErgazomenoiEggrafaHttpService(CrudHttpClient http, IServiceProvider serviceProvider)
        : base(http, serviceProvider)
    {
        this.baseUrl = "/api/ErgazomenoiEggrafa";
    }

    #endregion

    #region Methods

    /// <summary>
    /// Posts the paging and filter request as the body rather than the query string, and returns
    /// the server's subset of list rows.
    /// </summary>
    public async Task<Subset<ErgazomenosEggrafoListDto>> GetEggrafaErgazomenouSubset(
        SubsetRequest subsetRequest)
    {
        var address = $"{this.baseUrl}/GetEggrafaErgazomenouSubset";
        var result = await this.httpSvc.PostJson<Subset<ErgazomenosEggrafoListDto>>(address, subsetRequest, null,
            this.toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// The dmsId is placed in the path, so Guid.ToString() formatting decides the route segment;
    /// the result is a string pair returned as received.
    /// </summary>
    public async Task<Pair<string, string>> GetFileBase64(Guid dmsId)
    {
        var address = $"{this.baseUrl}/GetFileBase64/{dmsId}";
        var result = await this.httpSvc.GetJson<Pair<string, string>>(address, onError: this.toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// The route order differs from the parameter order: GetAllFiles("X", 5, 2) requests
    /// "/api/ErgazomenoiEggrafa/GetAllFiles/5/X/2", with the employee id first, then the domain
    /// type, then its id.
    /// </summary>
    public async Task<List<ErgazomenosEggrafoListDto>> GetAllFiles(string dmsDomainType,
        int ergazomenosId, int dmsDomainTypeId)
    {
        var url = $"{this.baseUrl}/GetAllFiles/{ergazomenosId}/{dmsDomainType}/{dmsDomainTypeId}";
        var result =
            await this.httpSvc.GetJson<List<ErgazomenosEggrafoListDto>>(url, onError: this.toasterShowError);
        return result.Model;
    }

    public async Task<ErgazomenosEggrafoListDto> CreateEggrafoErgazomenou(ErgazomenosEggrafoListDto dto)
    {
        var address = $"{this.baseUrl}/CreateEggrafoErgazomenou";
        var result = await this.httpSvc.PostJson<ErgazomenosEggrafoListDto>(address, dto,
            () => this.toaster.Success("Η δημιουργία του εγγράφου ολοκληρώθηκε με επιτυχία", "Δημιουργία"),
            this.toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// Sends the row DTOs together with the stream contents in one PostFiles call, and returns the
    /// list the server sends back.
    /// </summary>
    public async Task<List<ErgazomenosEggrafoListDto>> UploadFilesToEggrafa(
        List<ErgazomenosEggrafoListDto> dto,
        ICollection<TaldevelStreamContent> files)
    {
        var address = $"{this.baseUrl}/UploadFilesToEggrafa";
        var result = await this.httpSvc.PostFiles<List<ErgazomenosEggrafoListDto>>(address, dto, files,
            () => this.toaster.Success("To Αρχείο Μεταφορτώθηκε επιτυχώς", "Μεταφόρτωση"),
            this.toasterShowError);
        return result.Model;
    }

    public async Task<ErgazomenosEggrafoListDto> UpdateEggrafoErgazomenou(
        ErgazomenosEggrafoListDto dto)
    {
        var address = $"{this.baseUrl}/UpdateEggrafoErgazomenou";
        // This is the only method in the class that uses PUT; the other writes use POST.
        var result = await this.httpSvc.PutJson<ErgazomenosEggrafoListDto>(address, dto,
            () => this.toaster.Success("Η ενημέρωση του εγγράφου ολοκληρώθηκε με επιτυχία", "Ενημέρωση"),
            this.toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// The bool payload from the server is discarded, so callers learn the outcome only through the
    /// toasts.
    /// </summary>
    public async Task UpdateEggrafoWithFile(
        ErgazomenosEggrafoDto dto, ICollection<TaldevelStreamContent> files)
    {
        var address = $"{this.baseUrl}/UpdateEggrafoWithFile";
        await this.httpSvc.PostFiles<bool>(address, dto, files,
            () => this.toaster.Success("Η ενημέρωση του αρχείου ολοκληρώθηκε με επιτυχία", "Ενημέρωση"),
            this.toasterShowError);
    }

    /// <summary>
    /// Deletion is requested with GET and the id in the path; the returned list is whatever rows
    /// the server reports after the delete.
    /// </summary>
    public async Task<List<ErgazomenosEggrafoListDto>> DeleteFile(int Id)
    {
        var address = $"{this.baseUrl}/DeleteFile/{Id}";
        var result = await this.httpSvc.GetJson<List<ErgazomenosEggrafoListDto>>(address,
            () => this.toaster.Success("Η διαγραφή του αρχείου ολοκληρώθηκε με επιτυχία", "Ενημέρωση"),
            this.toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// Returns the server's bool Model, so callers can branch on the result in addition to the
    /// toast.
    /// </summary>
    public async Task<bool> DeleteEggrafoErgazomenou(int Id)
    {
        var address = $"{this.baseUrl}/DeleteEggrafoErgazomenou/{Id}";
        var result = await this.httpSvc.GetJson<bool>(address,
            () => this.toaster.Success("Η διαγραφή του εγγράφου ολοκληρώθηκε με επιτυχία", "Ενημέρωση"),
            this.toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// The id array is sent as the JSON body of a POST, and the bool reply is not returned to the
    /// caller.
    /// </summary>
    public async Task DeleteEggrafaErgazomenou(int[] Ids)
    {
        var address = $"{this.baseUrl}/DeleteEggrafaErgazomenou";
        await this.httpSvc.PostJson<bool>(address, Ids,
            () => this.toaster.Success("Η διαγραφή του αρχείου ολοκληρώθηκε με επιτυχία", "Διαγραφή"),
            this.toasterShowError);
    }

    public async Task RenameFile(
        ErgazomenosEggrafoListDto dto)
    {
        var address = $"{this.baseUrl}/RenameFile";
        await this.httpSvc.PostJson<bool>(address, dto,
            () => this.toaster.Success("Η ενημέρωση ονόματος του αρχείου ολοκληρώθηκε με επιτυχία", "Ενημέρωση"),
            this.toasterShowError);
    }

    public async Task<DmsDocumentInfoDto> GetDmsDocumentInfo(Guid dmsId)
    {
        var address = $"{this.baseUrl}/GetDmsDocumentInfo/{dmsId}";
        var result = await this.httpSvc.GetJson<DmsDocumentInfoDto>(address, onError: this.toasterShowError);
        return result.Model;
    }

    /// <summary>
    /// The request DTO is passed to DownloadFile as its payload, so the selection of documents to
    /// bundle travels with the call.
    /// </summary>
    public async Task DownloadZipEggrafaErgazomenon(LipsiEggrafonRequestDto request)
    {
        var address = $"{this.baseUrl}/DownloadZipEggrafaErgazomenon";
        await this.httpSvc.DownloadFile(address, request,
            () => this.toaster.Success("Το κατέβασμα ολοκληρώθηκε με επιτυχία", "Λήψη Εγγράφων"),
            this.toasterShowError);
    }

    /// <summary>
    /// Unlike the zip download, no success callback is given here, so only failures produce a
    /// toast.
    /// </summary>
    public async Task DownloadFile(Guid dmsId)
    {
        var address = $"{this.baseUrl}/DownloadFile/{dmsId}";
        await this.httpSvc.DownloadFile(address, onError: this.toasterShowError);
    }

    #endregion
}
