using FenraRo.Blazor.NorlaVex.Services;
using FenraRo.Core.Models;
using Microsoft.AspNetCore.Components;
using System.Text.Json;
using Toolbelt.Blazor;

namespace FenraRo.Blazor.NorlaVex.Components;

public partial class VersionUpdater : ComponentBase
{
    [Inject]
    VersionHttpService VersionApiSrv { get; set; }

    private System.Timers.Timer timer = new System.Timers.Timer();
    private System.Timers.Timer timerAfterUpdate = new System.Timers.Timer();


    /// <summary>
    /// The maintenance picture, as base64 text; a blank 1x1 placeholder.
    /// </summary>
    private string GetMaintenanceImageAsString() => "R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7";

    /// <summary>
    /// The CSS background-image value of the page; a blank placeholder.
    /// </summary>
    private string GetBackgroundImageAsString() => "none";

    public enum EkdoseisUpdaterStateEnum
    {
        Started,
        OnProgress,
        Restarting
    }

    /// <summary>
    /// Runs on a timer thread as async void, so a failure in the poll is not awaited by any caller;
    /// the render is marshalled back through InvokeAsync.
    /// </summary>
    private async void CheckForProggress(Object source, System.Timers.ElapsedEventArgs e)
    {
        var progressInfo = await VersionApiSrv.GetUpdateInfo();
        // A null reply while in progress is taken as the update having finished, since the server
        // stops reporting once done; the last reply is kept, as OnUpdateFinished reads it.
        if (progressInfo == null && UpdateState == EkdoseisUpdaterStateEnum.OnProgress)
            OnUpdateFinished();
        else if ((ProgressInfo = progressInfo)?.ProgressInfo.Value > 99 && ProgressInfo.ProgressInfo.CurrentFileIndex + 1 == ProgressInfo.ProgressInfo.TotalFiles)
            OnUpdateFinished();
        else if (ProgressInfo != null)
        {
            // Floors the percentage for display, so 42.7 shows as 42.
            ProgressInfo.ProgressInfo.Value = Math.Floor(ProgressInfo.ProgressInfo.Value.GetValueOrDefault());
            UpdateState = EkdoseisUpdaterStateEnum.OnProgress;
        }

        await InvokeAsync(StateHasChanged);
    }
}
