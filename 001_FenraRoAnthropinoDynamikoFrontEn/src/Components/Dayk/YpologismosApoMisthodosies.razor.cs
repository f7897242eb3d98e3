/*
 * Asks the server, through SignalR, to calculate employee records from existing payroll data and
 * shows progress as it arrives. When the component initializes, it joins a SignalR group keyed by
 * DaykErgazomenosId, subscribes to the service's progress event and builds RequestDto from that
 * id. The button hands RequestDto to the service. Progress events then update EnimerosiProgressDto
 * until a finished report clears it, shows a toast and invokes OnYpologismosFinished. DisposeAsync
 * leaves the group and unsubscribes.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk
{
    [Layout(typeof(LayoutChooser))]
    public partial class YpologismosApoMisthodosies : ComponentBase, IAsyncDisposable
    {
        [Parameter]
        public int DaykErgazomenosId { get; set; }

        [Parameter]
        public EventCallback OnYpologismosFinished { get; set; }

        [Inject]
        public IMisthodosiaAppStateService _appStateSrv { get; set; }

        [Inject]
        public IToaster _toaster { get; set; }

        [Inject]
        DaykHttpService DaykHttpService { get; set; }

        public EnimerosiProgressDto EnimerosiProgressDto { get; set; }

        /// <summary>
        /// The inline instance is replaced in OnInitializedAsync by one that carries
        /// DaykErgazomenosId.
        /// </summary>
        public YpologismosDaykApoMisthodosiesRequestDto RequestDto { get; set; } = new();

        public DateTime DateApo { get; set; }
        public DateTime DateEos { get; set; }

        #region Signalr
        [Inject]
        public MisthodosiaSignalrService MisthodosiaSignalrService { get; set; }
        #endregion

        protected override async Task OnInitializedAsync()
        {
            await registerToSignalR();
            // προετοιμασία του view Model
            RequestDto = new YpologismosDaykApoMisthodosiesRequestDto { DaykErgazomenosId = DaykErgazomenosId };
        }

        /// <summary>
        /// Same truncating integer percentage: CurrentStep 5 of AllSteps 12 gives 500 / 12 = 41. An
        /// AllSteps of 0 or less yields 0.
        /// </summary>
        public int ProgressBarValue
        {
            get
            {
                return EnimerosiProgressDto.AllSteps > 0 ? EnimerosiProgressDto.CurrentStep * 100 / EnimerosiProgressDto.AllSteps : 0;
            }
        }


        /// <summary>
        /// Only starts the calculation. Its outcome arrives later through the progress handler.
        /// </summary>
        private async Task OnYpologismosClicked()
        {
            await MisthodosiaSignalrService.StartYpologismosEggrafonDaykApoYparxousesMisthodosiesAsync(RequestDto);
            StateHasChanged();
        }

        #region Signalr
        private void YpologismosEggrafonDaykApoYparxousesMisthodosiesProgressed(object sender, EnimerosiProgressDto e)
        {
            EnimerosiProgressDto = e;
            // A finished report clears the progress, shows a success toast and notifies the
            // parent. StateHasChanged then re-renders either way.
            if (EnimerosiProgressDto.Finished)
            {
                EnimerosiProgressDto = null;
                _toaster.Success("Οι Εγγραφές προστέθηκαν.");
                OnYpologismosFinished.InvokeAsync();
            }

            StateHasChanged();
        }

        async Task registerToSignalR()
        {
            // Group name is rebuilt identically in DisposeAsync, so both must stay in step.
            await MisthodosiaSignalrService.JoinGroupAsync($"pub_ypologismos_apo_misthodosies_{DaykErgazomenosId}");
            MisthodosiaSignalrService.OnYpologismosEggrafonDaykApoYparxousesMisthodosiesProgressed += YpologismosEggrafonDaykApoYparxousesMisthodosiesProgressed;
        }
        public async ValueTask DisposeAsync()
        {
            // Leaves the group and detaches the handler so that events stop after the component is
            // gone.
            await MisthodosiaSignalrService.LeaveGroupAsync($"pub_ypologismos_apo_misthodosies_{DaykErgazomenosId}");
            MisthodosiaSignalrService.OnYpologismosEggrafonDaykApoYparxousesMisthodosiesProgressed -= YpologismosEggrafonDaykApoYparxousesMisthodosiesProgressed;
        }
        #endregion
    }
}
