/*
 * Lists log entries fetched once from the changes HTTP service when the component initializes. A
 * single log opens through a full browser navigation to a server API address built from its id.
 */
using FenraRo.Blazor.NorlaVex.Alerts;
using FenraRo.Blazor.NorlaVex.Models.Common;
using FenraRo.Blazor.NorlaVex.Models.LogFiles;
using FenraRo.Blazor.NorlaVex.Services;
using Microsoft.AspNetCore.Components;

namespace FenraRo.Blazor.NorlaVex.Components.LogFiles;

public partial class LogFileList : ComponentBase
{
    [Inject] private LuChangesHttpService LogFilesService { get; set; } = null!; 

    [Inject] private AlertService Alert { get; set; } = null!;

    [Inject] private NavigationManager NavigationManager { get; set; } = null!;

    private List<LuChangeListItem>? logFiles;

    public int pageSizeDefault = 15;
    public int pageSize { get; set; } = 15;
    public int[] pageSizes { get; set; } = new[] { 5, 10, 15, 25, 50, 100 };

    protected override async Task OnInitializedAsync()
    {
        await LoadData();
    }

    private async Task LoadData()
    {
        ServiceResult<IEnumerable<LuChangeListItem>> result = await LogFilesService.GetAllAsync();

        // If the result carries no resource, logFiles stays null rather than becoming an empty
        // list.
        logFiles = result.Resource?.ToList();
    }

    private async Task GetLogFileInfo(int logId)
    {
        // BaseUri always ends with a slash, so logId 7 yields BaseUri followed by api/log/7.
        // forceLoad makes the browser request that address from the server instead of the
        // client-side router.
        var uri = $"{NavigationManager.BaseUri}api/log/{logId}";
        NavigationManager.NavigateTo(uri, forceLoad: true);
    }
}
