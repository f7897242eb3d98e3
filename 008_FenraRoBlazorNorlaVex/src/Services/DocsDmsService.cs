/*
 * Client for the document-management API. It posts file metadata, lists files by type and entity,
 * deletes a file, starts a browser download, or fetches a file's content as a string. Success and
 * failure are shown as toasts, either through the shared error callback or through fixed messages.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;
using System.Net.Http.Headers;
using Sotsera.Blazor.Toaster;
using FenraRo.Blazor.NorlaVex.Models.Dto;
using FenraRo.Blazor.NorlaVex.Models;

namespace FenraRo.Blazor.NorlaVex.Services;

public class DocsDmsService
{
    public readonly CrudHttpClient _crudHttpClient;
    public readonly IToaster _toaster;
    public readonly ILogger<DocsDmsService> _logger;
    public const string baseUrl = "/api/docsDms";
    public readonly Action<string, string> _toasterShowError;

    public DocsDmsService(CrudHttpClient http, ILogger<DocsDmsService> logger, IServiceProvider serviceProvider)
    {
        _crudHttpClient = http;
        _logger = logger;
        _toaster = serviceProvider.GetRequiredService<IToaster>();
        // The URL argument is ignored, and only the error message is shown.
        _toasterShowError = (string url, string errorMsg) => { _toaster.Error(errorMsg, "Σφάλμα"); };
    }

    public async Task Create(ICollection<IFormFile> files, CreateFileDto createFileDto)
    {
        await _crudHttpClient.PostJson($"{baseUrl}/Create", createFileDto,
             onSuccess: () => { _toaster.Success("Το αρχείο ανέβηκε.", "Ενημέρωση"); },
             onError: _toasterShowError);
    }
    /// <summary>
    /// docDmsType is formatted into the path with its ToString form, so an enum value appears by
    /// its name.
    /// </summary>
    public async Task<List<DmsDocumentInfoDto>?> GetAllFiles(object docDmsType, string entityId)
    {
        var url = $"{baseUrl}/GetAllFiles/{docDmsType}/{entityId}";
        return await _crudHttpClient.GetJson<List<DmsDocumentInfoDto>>($"{url}");
    }
    public async Task RemoveFile(Guid dmsId)
    {
        var url = $"{baseUrl}/RemoveFile/{dmsId}";
        // Delete takes its own one-argument error callback. It shows a fixed failure message
        // instead of the server's text.
        await _crudHttpClient.Delete(url, onSuccess: () =>
        {
            _toaster.Success("Το αρχείο διαγράφηκε με επιτυχία.", "Διαγαφή");

        }, onError: (string errorMesg) =>
        {
            _toaster.Error("Η διαγραφή του αρχείου απέτυχε.", "Διαγαφή");
        });
    }

    public async Task DownloadFile(Guid dmsId, string? fileName = null)
    {
        var url = $"{baseUrl}/DownloadFile/{dmsId}";
        await _crudHttpClient.DownloadFile(url, fileName, onError: _toasterShowError);
    }

    /// <summary>
    /// Returns the response body as a string. On a non-success status, the body becomes the
    /// exception message and goes to the log and a toast. Any failure returns an empty string, so
    /// callers should test for empty as well as null.
    /// </summary>
    public async Task<string?> DownloadFileBase64(Guid dmsId)
    {
        var url = $"{baseUrl}/DownloadFileBase64/{dmsId}";
        try
        {
            var response = await _crudHttpClient.HttpClient.GetAsync(url).ConfigureAwait(false);
            if (response.IsSuccessStatusCode)
            {
                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
            else
            {
                throw new Exception(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }

            

        }
        catch (Exception e)
        {
            _logger.LogError(url, e.Message);
            _toasterShowError?.Invoke(url, e.Message);
        }
        return "";
    }
}
