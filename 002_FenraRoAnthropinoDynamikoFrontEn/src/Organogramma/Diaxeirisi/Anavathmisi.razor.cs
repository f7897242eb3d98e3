/*
 * Shows a full-screen update page that polls the server for update progress and then sends the
 * browser back to the root once the new version is reported. On start it reads the current app
 * version, then a 2-second timer fetches progress and stores it in ProgressInfo and UpdateState,
 * which the render tree reads. When the update counts as finished, that timer stops and a
 * 1.5-second timer polls the app version until it matches the version the update reported, then
 * performs a full reload.
 */
using System.Timers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using FenraRo.AnthropinoDynamiko.Activation;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using static FenraRo.Blazor.NorlaVex.Components.VersionUpdater;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi;

[Authorize, Layout(typeof(VoidLayout)), Route("/diaxeirisi/anavathmisi")]
public partial class Anavathmisi : ComponentBase
{
    [Inject]
    public IJSRuntime _jSRuntime { get; set; }

    [Inject]
    private EkdoseisHttpService ekdoseisHttpService { get; set; }

    /// <summary>
    /// Polls update progress every 2 seconds; AutoReset stays at its default, so it repeats until
    /// stopped.
    /// </summary>
    private System.Timers.Timer timer = new System.Timers.Timer();
    /// <summary>
    /// Started only after progress finishes; repeats until the reported version matches.
    /// </summary>
    private System.Timers.Timer timerAfterUpdate = new System.Timers.Timer();

    /// <summary>
    /// The maintenance picture, as base64 text; a blank 1x1 placeholder.
    /// </summary>
    private string GetMaintenanceImageAsString() => "R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7";

    /// <summary>
    /// The CSS background-image value of the page; a blank placeholder.
    /// </summary>
    private string GetBackgroundImageAsString() => "none";

    /// <summary>
    /// Stays null until OnInitializedAsync fills it; the after-update handler compares its
    /// LatestVersion.
    /// </summary>
    public HrisAppActivationStatus HrisAppActivationStatus { get; set; } = null;



    /// <summary>
    /// Moves from Started to OnProgress on the first progress reply, then to Restarting once
    /// finished.
    /// </summary>
    public EkdoseisUpdaterStateEnum UpdateState { get; set; }
    public ProgressInfoDto ProgressInfo { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed per source position so the diff can match frames; keep them
        // unique and unchanged when editing.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddMarkupContent(2, "Αναβάθμιση Εφαρμογής");
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "updater error-container text-center");
        builder.AddAttribute(6, "style", "height: 100vh; width: 100%; background-position: center; background-size: cover; background-image: " + GetBackgroundImageAsString());

        builder.OpenElement(7, "img");
        builder.AddAttribute(8, "src", "data:image/jpg;base64," + GetMaintenanceImageAsString());
        builder.AddAttribute(9, "class", "error_img");
        builder.AddAttribute(10, "alt", "maintenance");
        builder.CloseElement();

        builder.AddMarkupContent(11, "\r\n    ");
        builder.AddMarkupContent(12, "<div class=\"x4 text-light\">Ενημέρωση εφαρμογής.</div>\r\n    ");
        builder.AddMarkupContent(13, "<h3 class=\"text-light\">\r\n        Δουλεύουμε πολύ σκληρά για να προσθέσουμε νέα χαρακτηριστικά και να βελτιώσουμε τη φιλικότητα της εφαρμογής σας.\r\n    </h3>");

        // The percentage appears only after a reply with progress data.
        if (ProgressInfo?.ProgressInfo != null)
        {
            builder.OpenElement(14, "h4");
            builder.AddAttribute(15, "id", "countdown");
            builder.AddAttribute(16, "class", "text-light font-weight-bold");
            builder.AddContent(17, ProgressInfo.ProgressInfo.Value);
            builder.AddContent(18, " %");
            builder.CloseElement();
        }

        if (UpdateState == EkdoseisUpdaterStateEnum.Restarting)
        {
            builder.AddMarkupContent(19, "<h4 class=\"text-danger\">\r\n            Επιστροφή στην εφαρμογή...\r\n        </h4>");
        }

        builder.AddMarkupContent(20, "<div class=\"row-fluid\"><div class=\"col-lg-4 offset-lg-4 col-sm-6 offset-sm-3\"><div style=\"padding:30px;\"><div class=\"loader06 text-white\"></div></div></div></div>");
        builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        // Fetched before polling starts, so the after-update check has a version to compare
        // against.
        HrisAppActivationStatus = await ekdoseisHttpService.GetAppVersion();
        StartUpdate();
    }


    private async Task reloadAfterUpdateAsync()
    {
        // Loads "/" through the browser, a full page load rather than an in-app route change.
        await _jSRuntime.InvokeAsync<Task>("location.assign", "/");
    }


    private void StartUpdate()
    {
        UpdateState = EkdoseisUpdaterStateEnum.Started;
        // The handler runs on a thread-pool thread, not the component's render context.
        timer.Elapsed += new System.Timers.ElapsedEventHandler(async (s, e) =>
        {
            var updateInfo = await ekdoseisHttpService.GetUpdateInfo();
            if (updateInfo != null)
            {
                ProgressInfo = updateInfo;
            }
            // A null reply after progress was seen counts as finished; so does a value over 99 on
            // the last file, e.g. 99.6 with CurrentFileIndex 4 of TotalFiles 5. A null Value makes
            // the comparison false.
            if ((updateInfo == null && UpdateState == EkdoseisUpdaterStateEnum.OnProgress)
                || (updateInfo?.ProgressInfo?.Value > 99
                && updateInfo.ProgressInfo.CurrentFileIndex + 1 == updateInfo.ProgressInfo.TotalFiles)) 
            {
                onUpdateFinished();
            }
            else if (updateInfo?.ProgressInfo != null)
            {
                // Rounds down for display, so 57.8 shows as 57; ProgressInfo here is the reply
                // just stored.
                ProgressInfo.ProgressInfo.Value = Math.Floor(ProgressInfo.ProgressInfo.Value.GetValueOrDefault());
                UpdateState = EkdoseisUpdaterStateEnum.OnProgress;
            }
            // InvokeAsync moves the re-render onto the renderer's context, which a timer thread
            // must not touch directly.
            await InvokeAsync(StateHasChanged);
        });

        timer.Interval = 2000;
        timer.Start();

    }

    private void onUpdateFinished()
    {
        // Stopping first keeps further progress ticks from running this method again.
        timer.Stop();
        timer.Close();
        if (ProgressInfo?.ProgressInfo != null)
        {
            // Forces the display to 100 % even if the last reply was lower.
            ProgressInfo.ProgressInfo.Value = 100;
        }
        UpdateState = EkdoseisUpdaterStateEnum.Restarting;

        timerAfterUpdate.Elapsed += new System.Timers.ElapsedEventHandler(async (s, e) =>
        {
            // Keeps re-reading the version until the server reports the version the update
            // carried, then reloads.
            if (HrisAppActivationStatus.LatestVersion != ProgressInfo.Version)
            {
                UpdateState = EkdoseisUpdaterStateEnum.Restarting;
                HrisAppActivationStatus = await ekdoseisHttpService.GetAppVersion();
            }
            else
            {
                // Stops this timer before navigating so it doesn't fire again during the reload.
                timerAfterUpdate.Stop();
                timerAfterUpdate.Close();
                await reloadAfterUpdateAsync();
            }
            await InvokeAsync(StateHasChanged);
        });

        timerAfterUpdate.Interval = 1500;
        timerAfterUpdate.Start();
    }

}
