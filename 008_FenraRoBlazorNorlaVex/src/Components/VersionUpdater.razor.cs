/*
 * Shows a full-screen notice while the application updates, and waits for the update to finish. On
 * initialization it fetches the current version info and starts a 2-second timer whose handler,
 * CheckForProggress, follows progress. OnUpdateFinished stops that timer and starts a 1.5-second
 * one. That timer refetches the version info until its LatestVersion equals the version in
 * ProgressInfo, then sends the browser to the site root. The render tree reads ProgressInfo and
 * UpdateState, which the timer callbacks change.
 */
using FenraRo.Blazor.NorlaVex.Services;
using FenraRo.Core.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;
using System.Timers;

namespace FenraRo.Blazor.NorlaVex.Components
{
    public partial class VersionUpdater : ComponentBase
    {
        [Inject]
        public IJSRuntime JSRuntime { get; set; }
        /// <summary>
        /// Version info from the API, refetched by the post-update timer until its LatestVersion
        /// matches ProgressInfo.Version.
        /// </summary>
        private VersionInfoDto AppVersionInfoDto { get; set; }
        private EkdoseisUpdaterStateEnum UpdateState { get; set; }
        private VersionProgressInfoDto ProgressInfo { get; set; }
        /// <summary>
        /// Sequence numbers are fixed per source position so Blazor's diffing can match elements
        /// across renders, so keep them unique and unchanged.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "updater error-container text-center");
            builder.AddAttribute(2, "style", "height: 100vh; width: 100%; background-position: center; background-size: cover; background-image: " + this.GetBackgroundImageAsString());
            builder.OpenElement(3, "img");
            builder.AddAttribute(4, "src", "data:image/jpg;base64," + this.GetMaintenanceImageAsString());
            builder.AddAttribute(5, "class", "error_img");
            builder.AddAttribute(6, "alt", "maintenance");
            builder.CloseElement();
            builder.AddMarkupContent(7, "\r\n    ");
            builder.AddMarkupContent(8, "<div class=\"x4 text-light\">Ενημέρωση εφαρμογής.</div>\r\n    ");
            builder.AddMarkupContent(9, "<h3 class=\"text-light\">\r\n        Δουλεύουμε πολύ σκληρά για να προσθέσουμε νέα χαρακτηριστικά και να βελτιώσουμε τη φιλικότητα της εφαρμογής σας.\r\n    </h3>");
            // The percentage heading appears only once a progress value exists; for example, a
            // Value of 42 renders "42 %".
            if (this.ProgressInfo?.ProgressInfo != null)
            {
                builder.OpenElement(10, "h4");
                builder.AddAttribute(11, "id", "countdown");
                builder.AddAttribute(12, "class", "text-light font-weight-bold");
                builder.AddContent(13, this.ProgressInfo?.ProgressInfo?.Value);
                builder.AddContent(14, " %");
                builder.CloseElement();
            }
            // Shown during the post-update polling, while the page waits to return to the
            // application.
            if (this.UpdateState == EkdoseisUpdaterStateEnum.Restarting)
            {
                builder.AddMarkupContent(15, "<h4 class=\"text-danger\">\r\n            Επιστροφή στην εφαρμογή...\r\n        </h4>");
            }
            builder.AddMarkupContent(16, "<div class=\"row-fluid\"><div class=\"col-lg-4 offset-lg-4 col-sm-6 offset-sm-3\"><div style=\"padding:30px;\"><div class=\"loader06 text-white\"></div></div></div></div>");
            builder.CloseElement();
        }
        protected override async Task OnInitializedAsync()
        {
            // Version info is loaded before polling starts because the post-update check compares
            // against it.
            this.AppVersionInfoDto = await this.VersionApiSrv.GetAppVersionInfo();
            this.StartUpdate();
        }
        private async Task ReloadAfterUpdateAsync()
        {
            await this.JSRuntime.InvokeAsync<Task>("location.assign", "/");
        }
        private void StartUpdate()
        {
            this.UpdateState = EkdoseisUpdaterStateEnum.Started;

            this.timer.Elapsed += new ElapsedEventHandler(this.CheckForProggress);

            // In milliseconds; System.Timers.Timer raises Elapsed on a thread-pool thread, not the
            // render thread.
            this.timer.Interval = 2000;
            this.timer.Start();
        }
        private void OnUpdateFinished()
        {
            // Progress polling ends here, before the version-match polling below begins.
            this.timer.Stop();
            this.timer.Close();
            this.ProgressInfo.ProgressInfo.Value = 100;
            this.UpdateState = EkdoseisUpdaterStateEnum.Restarting;
            // On each tick, if the fetched version still differs from the updated one, the version
            // info is fetched again. Once they match, the timer stops and the page reloads at "/".
            this.timerAfterUpdate.Elapsed += new ElapsedEventHandler(async (s, e) =>
            {
                // ΕΛΕΓΧΟΣ ΜΕΧΡΙ ΝΑ ΤΕΡΜΑΤΙΣΤΕΙ Η ΕΦΑΡΜΟΓΗ
                if (this.AppVersionInfoDto.LatestVersion != this.ProgressInfo.Version)
                {
                    this.UpdateState = EkdoseisUpdaterStateEnum.Restarting;

                    this.AppVersionInfoDto = await this.VersionApiSrv.GetAppVersionInfo();
                }
                else
                {
                    this.timerAfterUpdate.Stop();
                    this.timerAfterUpdate.Close();
                    await this.ReloadAfterUpdateAsync();
                }
                // Timer callbacks run outside the renderer's synchronization context, so the
                // re-render goes through InvokeAsync.
                await this.InvokeAsync(this.StateHasChanged);
            });
            // Checks every 1.5 seconds until the versions match.
            this.timerAfterUpdate.Interval = 1500;
            this.timerAfterUpdate.Start();

        }
    }
}
