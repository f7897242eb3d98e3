/*
 * Loads the list of reports once on initialization. A chosen report opens through a full browser
 * navigation to a server reporting endpoint built from its id. The class also holds the comparison
 * operators offered for report arguments, the paging sizes, and boolean flags for deleting and
 * refresh state.
 */
using FenraRo.Blazor.NorlaVex.Cascades;
using FenraRo.Blazor.NorlaVex.Extensions;
using FenraRo.Blazor.NorlaVex.Models.ReportArguments;
using FenraRo.Blazor.NorlaVex.Models.Reports;
using FenraRo.Blazor.NorlaVex.Services;
using FenraRo.Blazor.NorlaVex.Strings;
using FenraRo.Core.Abstractions.Reports;
using Microsoft.AspNetCore.Components;
using Telerik.DataSource.Extensions;

namespace FenraRo.Blazor.NorlaVex.Components.Reports;

public partial class ReportList: ComponentBase
{
    [Inject] private ReportsHttpService ReportService { get; set; } = null!;
    [Inject] private CommonListsBaseHttpService CommonListsBaseService { get; set; } = null!;
    [Inject] private NavigationManager navigationManager { get; set; } = default!;

    public bool deleting { get; set; } = false;

    public string executeReportMessage { get; set; }

    /// <summary>
    /// Eleven operators in order: equality and inequality, then text matching, then numeric
    /// comparisons, then a range.
    /// </summary>
    public ArgType[] OperationList = new[] { ArgType.eq, ArgType.neq, ArgType.starts, ArgType.ends, ArgType.contain, ArgType.notcontain, ArgType.lessThan, ArgType.lessThanEqualTo, ArgType.greaterThan, ArgType.greaterThanEqualTo, ArgType.between };

    public bool forceGridRefresh { get; set; } = false;
    public bool forceExportButtonRefreshState { get; set; } = false;

    /// <summary>
    /// Starts empty, so the list has something to bind to before the server request completes.
    /// </summary>
    private List<ReportListItem> reportsList = new();
    
    // Pagination
    public int pageSizeDefault = 10;
    public int pageSize { get; set; } = 10;
    public int[] pageSizes { get; set; } = new[] { 5, 10, 25, 50, 100 };

    protected override async Task OnInitializedAsync()
    {
        //Get the list of reports from the server
        reportsList = await ReportService.GetInfoReportsListAsync();
    }

    private async Task HandleReportClick(int reportId)
    {
        // With reportId 3 the address is BaseUri followed by api/reporting/3, because BaseUri ends
        // with a slash. forceLoad sends the request to the server instead of the Blazor router.
        var uri = $"{navigationManager.BaseUri}api/reporting/{reportId}";
        navigationManager.NavigateTo(uri, forceLoad: true);
    }
    
}
