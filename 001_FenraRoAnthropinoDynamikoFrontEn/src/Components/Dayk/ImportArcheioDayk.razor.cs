/*
 * Lets the user upload a file for one employee record and starts a server-side import of it over
 * SignalR, showing progress as it arrives. When the component initializes, it joins a SignalR
 * group keyed by DaykErgazomenosId, subscribes to the service's progress event and builds
 * RequestDto. The upload handler stores the file bytes in RequestDto. The add button validates
 * RequestDto and starts the import. Progress events then update EnimerosiProgressDto until a
 * finished report triggers a toast and the parent callback. DisposeAsync leaves the group and
 * unsubscribes.
 */
using FenraRo.AnthropinoDynamiko.Abstractions.DataModel;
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
    public partial class ImportArcheioDayk : ComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Copied into RequestDto and used in the SignalR group name, so it must be set before
        /// initialization.
        /// </summary>
        [Parameter]
        public int DaykErgazomenosId { get; set; }

        [Parameter]
        public EventCallback OnImportArcheioDaykSaved { get; set; }

        [Inject]
        public IMisthodosiaAppStateService _appStateSrv { get; set; }

        [Inject]
        public IToaster _toaster { get; set; }

        [Inject]
        DaykHttpService DaykHttpService { get; set; }

        /// <summary>
        /// Latest progress report pushed by SignalR. It stays null until the first report and is
        /// reset to null when a finished report arrives.
        /// </summary>
        public EnimerosiProgressDto EnimerosiProgressDto { get; set; }

        public ImportDaykRequestDto RequestDto { get; set; }


        #region Signalr
        [Inject]
        public MisthodosiaSignalrService MisthodosiaSignalrService { get; set; }
        #endregion

        protected override async Task OnInitializedAsync()
        {
            await registerToSignalR();
            // προετοιμασία του view Model
            RequestDto = new ImportDaykRequestDto { DaykErgazomenosId = DaykErgazomenosId };
        }

        /// <summary>
        /// Integer percentage with truncating division: CurrentStep 3 of AllSteps 8 gives 300 / 8 =
        /// 37. An AllSteps of 0 or less yields 0.
        /// </summary>
        public int ProgressBarValue
        {
            get
            {
                return EnimerosiProgressDto.AllSteps > 0 ? EnimerosiProgressDto.CurrentStep * 100 / EnimerosiProgressDto.AllSteps : 0;
            }
        }


        private async Task OnUploadFilesClicked(InputFileChangeEventArgs e)
        {
            // Accepts at most 10 files; the framework throws if more are selected. Each file is
            // read in full into memory.
            foreach (var file in e.GetMultipleFiles(10))
            {
                // The framework throws if the file exceeds the configured byte limit.
                await using var stream = file.OpenReadStream(maxAllowedSize: _appStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes);
                var memStream = new MemoryStream();
                await stream.CopyToAsync(memStream);
                var bytes = memStream.ToArray();

                // Each pass replaces DaykFile, so after several files only the last one read is
                // kept.
                RequestDto.DaykFile = new TaldevelByteArrayContentDto()
                {
                    FileName = file.Name,
                    MimeType = file.ContentType,
                    FileContent = bytes
                };
            }
        }

        private async Task OnProsthikiClicked()
        {
            // Either failed check shows an error toast and returns without contacting the server.
            if(RequestDto.DaykErgazomenosId == 0)
            {
                _toaster.Error("DaykErgazomenosId == 0");
                return;
            }
            if(RequestDto.DaykFile?.FileContent == null)
            {
                _toaster.Error("Πρέπει να μεταφορτώσετε αρχείο.");
                return;
            }
            // Only starts the import. Results come back later through ImportArcheioDaykProgressed,
            // not as a return value.
            await MisthodosiaSignalrService.StartImportArcheioDaykAsync(RequestDto);
            StateHasChanged();
        }

        // *** Signalr
        private void ImportArcheioDaykProgressed(object sender, EnimerosiProgressDto e)
        {
            EnimerosiProgressDto = e;
            // On completion the progress is cleared, a success toast is shown, and the parent is
            // notified through OnImportArcheioDaykSaved.
            if (EnimerosiProgressDto.Finished)
            {
                EnimerosiProgressDto = null;
                _toaster.Success("Οι Εγγραφές προστέθηκαν.");
                OnImportArcheioDaykSaved.InvokeAsync();
            }

            StateHasChanged();
        }

        async Task registerToSignalR()
        {
            // Group name must match the one in DisposeAsync exactly, so both are built from
            // DaykErgazomenosId.
            await MisthodosiaSignalrService.JoinGroupAsync($"pub_import_archeio_dayk_{DaykErgazomenosId}");
            MisthodosiaSignalrService.OnImportArcheioDaykProgressed += ImportArcheioDaykProgressed;

        }
        public async ValueTask DisposeAsync()
        {
            // Leaves the same group that was joined at initialization and detaches the handler so
            // that later events no longer reach this component.
            await MisthodosiaSignalrService.LeaveGroupAsync($"pub_import_archeio_dayk_{DaykErgazomenosId}");
            MisthodosiaSignalrService.OnImportArcheioDaykProgressed -= ImportArcheioDaykProgressed;
        }
    }
}
