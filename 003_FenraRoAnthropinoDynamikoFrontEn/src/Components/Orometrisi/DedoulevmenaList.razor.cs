 /*
  * Authorized, routable list page showing DedoulevmenoListDto rows that are loaded through an HTTP
  * service, with the date range defaulting to today. The lipsi action starts a calculation over
  * SignalR using parameters built from the current SubsetRequest. The page first joins a group
  * named after the calculation id, then listens for progress events. Each progress event updates
  * the modal state on the render thread and reloads the grid once the run completes or stops.
  * Disposal leaves the group and unhooks the handler.
  */
 using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.Dms.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orometrisi
{
    [Authorize]
    [Layout(typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
    [Route("/Dedoulevmena")]
    public partial class DedoulevmenaList : BaseList<DedoulevmenoListDto>, IAsyncDisposable
    {
        [Inject]
        private Services.DedoulevmenaHttpService _dedoulevmenaHttpService { get; set; }

        [Inject]
        private Services.ProsopikoSignalrService _prosopikoSignalrService { get; set; }

        public DedoulevmenoBaseDto DedoulevmenoForEdit { get; set; }
        public bool IsLipsiDedoulevmenonConfirmationOpen { get; set; } = false;

        public bool IsLipsiDedoulevmenonExecuting { get; set; } = false;

        public bool IsFiltersLoading { get; set; } = false;

        public bool IsYpologismosModalOpen { get; set; } = false;

        public YpologismosDedouleumenonParams YpologismosDedouleumenonParams { get; set; }

        public YpologismosDedouleumenonProgressDto YpologismosProgress { get; set; }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            IsFiltersLoading = true;

            var today = System.DateTime.Now;
            // Both bounds are midnight of the current local day, and the filters keep only the
            // date part, so the initial range covers just today.
            var apo = new System.DateTime(today.Year, today.Month, today.Day, 0, 0, 0);
            var eos = new System.DateTime(today.Year, today.Month, today.Day, 0, 0, 0);

            InitialFilters = new List<PropertyFilter>
            {
                new PropertyFilter(nameof(DedoulevmenoListDto.ParousiesMode), ((int)ParousiesMode.Dedoulevmena).ToString()),
                new PropertyFilter(nameof(DedoulevmenoListDto.Apo), apo.ToString("yyyy-MM-dd")),
                new PropertyFilter(nameof(DedoulevmenoListDto.Eos), eos.ToString("yyyy-MM-dd")),
            };

            InitialSorts = new List<PropertySort>
            {
                new PropertySort(nameof(DedoulevmenoListDto.ErgazomenosFullPerigrafi), false)
            };

            RequiredFilters = new List<string>
                {
                    nameof(DedoulevmenoListDto.Apo),
                    nameof(DedoulevmenoListDto.Eos),
                };
        }

        public override async Task LoadSubset()
        {
            // Each load replaces Subset with the service result for the current SubsetRequest.
            Subset = await _dedoulevmenaHttpService.GetSubset(SubsetRequest);
        }


        public async Task OnLipsiDedomenonClicked()
        {
            // The confirmation is closed and the progress modal opened, and the old progress is
            // cleared so that results from an earlier run are not shown.
            IsLipsiDedoulevmenonConfirmationOpen = false;
            IsLipsiDedoulevmenonExecuting = true;
            IsYpologismosModalOpen = true;
            YpologismosProgress = null;
            // The previous group is left before its id is replaced; otherwise this connection
            // would stay in the old calculation's group.
            if (!string.IsNullOrWhiteSpace(YpologismosDedouleumenonParams?.YpologismosId))
            {
                await _prosopikoSignalrService.LeaveGroupAsync("pub_dedouleumena_" + YpologismosDedouleumenonParams.YpologismosId);
            }
            YpologismosDedouleumenonParams = new YpologismosDedouleumenonParams(SubsetRequest);
            // Joining and subscribing happen before the start call, so progress messages sent
            // right after the start are not missed.
            await _RegisterToSignalR();

            // The parameters are sent to the hub as a JSON string, not as a typed object.
            var serializedParams = JsonConvert.SerializeObject(YpologismosDedouleumenonParams);
            await _prosopikoSignalrService.StartYpologismosDedouleumenonAsync(serializedParams);
        }

        private void OnRowRenderHandler(GridRowRenderEventArgs args)
        {
            var item = args.Item as DedoulevmenoListDto;

            // Rows that are not problematic get an empty class, so no error background remains on
            // them.
            args.Class = item.EinaiProvlimatiko ? "eg-error-background" : "";
        }

        /// <summary>
        /// This is async void because it is an event handler. InvokeAsync moves the work onto the
        /// component's dispatcher, since SignalR events arrive from outside the render context.
        /// </summary>
        private async void OnYpologismosProgressed(object sender, YpologismosDedouleumenonProgressDto e)
        {
            await InvokeAsync(() =>
            {
                YpologismosProgress = e;

                if (YpologismosProgress?.YpologismosCompleted == true ||
                YpologismosProgress?.HasStoppingError == true)
                {
                    IsLipsiDedoulevmenonExecuting = false;
                    ReloadGridData();
                    // The modal stays open only to show calculation errors. For example, a
                    // completed run with zero errors closes it.
                    this.IsYpologismosModalOpen = YpologismosProgress?.CalculationErrors.Count > 0;
                }

                StateHasChanged();
            });
        }

        private async Task _RegisterToSignalR()
        {
            await _prosopikoSignalrService.JoinGroupAsync("pub_dedouleumena_" + YpologismosDedouleumenonParams.YpologismosId);
            // Removing the handler before adding it keeps at most one subscription from this
            // instance when the calculation is started again.
            _prosopikoSignalrService.OnYpologismosDedouleumenonProgressed -= OnYpologismosProgressed;
            _prosopikoSignalrService.OnYpologismosDedouleumenonProgressed += OnYpologismosProgressed;
        }

        public async ValueTask DisposeAsync()
        {
            // The group is left and the handler removed only if a calculation was started, since
            // only then is there a group to leave.
            if (!string.IsNullOrWhiteSpace(YpologismosDedouleumenonParams?.YpologismosId))
            {
                await _prosopikoSignalrService.LeaveGroupAsync("pub_dedouleumena_" + YpologismosDedouleumenonParams.YpologismosId);
                _prosopikoSignalrService.OnYpologismosDedouleumenonProgressed -= OnYpologismosProgressed;
            }
        }
    }
}
