/*
 * Authorized page that loads the list of log files from the configuration API once on
 * initialization and lets the user download one. A download fetches the file's bytes, encodes them
 * as Base64 and passes them with the file name to the browser function saveAsFile. IsLoading is
 * set around each request.
 */
using FenraRo.Core.Models;
using FenraRo.Finance.FrontEnd.Services.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.JSInterop;

namespace FenraRo.Finance.FrontEnd.Pages;

[Authorize]
[Authorize]
[Route("/diaxeirisi/log-files")]
public partial class LogFiles
{
    [Inject]
    private IJSRuntime jsRuntime { get; set; }

    [Inject]
    private ConfigurationApiService ConfigurationHttpService { get; set; }

    private bool IsLoading { get; set; }
    public IEnumerable<LogFileInfoDto>? AvailableLogFiles { get; set; }
    public bool ShowMonaco { get; set; } = false;
    private LogFileInfoDto LogFileInfoDto { get; set; }
    public string SelectedFileName { get; set; } = "";

    protected override async Task OnInitializedAsync()
    {
        await LoadData();
    }
    private async Task LoadData()
    {
        IsLoading = true;
        // The list stays null until this call returns, so the markup must handle a null list.
        AvailableLogFiles = await ConfigurationHttpService.GetAvailableLogFiles();
        IsLoading = false;
        StateHasChanged();
    }

    private async Task DownloadLogFileAsync(string logFile)
    {
        IsLoading = true;
        byte[] logFileBytes = await ConfigurationHttpService.GetLogFile(logFile);
        Console.WriteLine("DownloadLogFileAsync logFileBytes" + logFileBytes.ToString());
        // saveAsFile receives the file name first and the Base64-encoded content second.
        await jsRuntime.InvokeAsync<object>(
            identifier: "saveAsFile",
            logFile,
            Convert.ToBase64String(logFileBytes));
        IsLoading = false;
    }
}
