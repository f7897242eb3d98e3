/*
 * Bulk-assigns ΑΠΔ data to a chosen set of employees. On first load it fetches five lookup lists
 * for the form. The user builds the employee set through OnSelectedErgazomenoiChanged,
 * RemoveErgazomeno and RemoveAllErgazomenous. Each of these changes Request.ErgazomenoiIds and
 * SelectedErgazomenoi together and rebinds the grid. The filled Request is then sent, either on
 * its own after a confirmation modal or together with an uploaded Excel file, and a success toast
 * shows the employee count the service returns.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using FrontEndOptions = FenraRo.AnthropinoDynamiko.Configuration.FrontEndOptions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies
{
    public partial class MazikiAnathesiApd
    {
        [Inject]
        private PairsProsopikoHttpService PairsHttpService { get; set; }


        [Inject]
        private PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }


        [Inject]
        private MazikesEnergeiesMisthodosiasHttpService MazikesEnergeiesMisthodosiasHttpService { get; set; }


        [Inject]
        public PairsHttpService OrganogrammaPairsHttpService { get; set; }

        [Inject]
        private IToaster _toaster { get; set; }

        /// <summary>
        /// Supplies FrontEndOptions.MaxAllowedUploadSizeInBytes. That one limit is used both for
        /// the early size check and for opening the file stream.
        /// </summary>
        [Inject]
        private IProsopikoAppStateService _appStateSrv { get; set; }

        /// <summary>
        /// The employee rows shown in the grid. Every add and remove method below keeps their
        /// ErgazomenosId values in step with Request.ErgazomenoiIds.
        /// </summary>
        public List<ErgazomenosMisthodosiaSnapshotDto> SelectedErgazomenoi { get; set; } = new();

        public MazikiAnathesiApdRequest Request { get; set; } = new();

        /// <summary>
        /// The five lookup lists stay null until OnInitializedAsync sets them, so any render that
        /// runs during its awaits sees null.
        /// </summary>
        public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }
        public List<Pair<int, string>> OmadesYpologismou { get; set; }
        public List<Pair<int, string>> ProtypaMisthodosias { get; set; }
        public List<Pair<int, string>> Kladoi { get; set; }
        public List<Pair<int, string>> Eidikotites { get; set; }
        public bool IsConfirmationModalOpen { get; set; }
        /// <summary>
        /// True while a send to the service is in progress, in either the confirmed path or the
        /// Excel path.
        /// </summary>
        public bool IsExecuting { get; set; }
        public bool IsErgazomenoiModalOpen { get; set; }

        public TelerikGrid<ErgazomenosMisthodosiaSnapshotDto> Grid;

        protected override async Task OnInitializedAsync()
        {
            // The five fetches run one after another, and each is awaited before the next starts.
            EidiSymvasis = await PairsHttpService.GetEidiSymvasisBaseCached();
            ProtypaMisthodosias = await PairsMisthodosiaHttpService.GetProtypaMistodosiasAsync();
            OmadesYpologismou = await PairsMisthodosiaHttpService.GetOmadesYpologismouMisthodosiasAsync(false);
            Kladoi = await OrganogrammaPairsHttpService.GetKladousCached();
            Eidikotites = await OrganogrammaPairsHttpService.GetEidikotitesCached();
        }

        /// <summary>
        /// The click only opens the confirmation modal. Nothing is sent until
        /// OnMazikiAnathesiConfirmed runs.
        /// </summary>
        private void OnMazikiAnathesiClicked() => IsConfirmationModalOpen = true;

        private async Task OnMazikiAnathesiConfirmed()
        {
            IsConfirmationModalOpen = false;

            IsExecuting = true;
            // The service returns the number of employees the assignment was applied to, and the
            // toast shows that number.
            var result = await MazikesEnergeiesMisthodosiasHttpService.MazikiAnathesiApd(Request);
            _toaster.Success($"Η Μαζική Ανάθεση Στοιχείων ΑΠΔ ολοκληρώθηκε σε {result} εργαζομένους", "Επιτυχία");
            IsExecuting = false;
        }

        private async Task HandleFileUpload(InputFileChangeEventArgs args)
        {
            // Checking the size first turns an oversized file into an error toast and an early
            // return, before any stream is opened or request sent.
            if (args.File.Size > _appStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes)
            {
                _toaster.Error("Το μέγεθος του αρχείου που προσπαθείτε να ανεβάσετε ξεπερνάει το μέγιστο επιτρεπόμενο Όριο");
                return;
            }

            var fileName = args.File.Name.Split(".").LastOrDefault();

            // The file is sent under its original name. OpenReadStream gets the same byte limit as
            // the check above, so the check and the stream use one limit.
            var content = new TaldevelStreamContent()
            {
                FileName = args.File.Name,
                StreamContent = new StreamContent(args.File.OpenReadStream(_appStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes))
            };

            IsExecuting = true;
            // Sends the same Request as the confirmed path, plus the file.
            var result = await MazikesEnergeiesMisthodosiasHttpService.MazikiAnathesiApdApoExcel(Request, content);
            IsExecuting = false;
            _toaster.Success($"Η Μαζική Ανάθεση Στοιχείων ΑΠΔ απο Excel ολοκληρώθηκε σε {result} εργαζομένους", "Επιτυχία");
        }

        private void RemoveAllErgazomenous()
        {
            // Both collections are replaced with new empty lists at the same time, so the ids and
            // the rows stay in step.
            Request.ErgazomenoiIds = new List<int>();
            SelectedErgazomenoi = new List<ErgazomenosMisthodosiaSnapshotDto>();

            // Grid may be null, for example before a grid reference has been set, so the rebind is
            // skipped then. Each method that changes the selection makes the same check.
            if (Grid != null)
            {
                Grid.Rebind();
            }

            StateHasChanged();
        }

        private void OnSelectedErgazomenoiChanged(List<ErgazomenosMisthodosiaSnapshotDto> selectedErgazomenoi)
        {
            // If the request's id list is null, it gets an empty list here, so the AddRange below
            // always has a target.
            if (Request.ErgazomenoiIds == null)
            {
                Request.ErgazomenoiIds = new();
            }

            // Keeps only the incoming rows whose ErgazomenosId is not already selected. For
            // example, with 1 and 2 selected and 2 and 3 incoming, only 3 passes. The query is
            // lazy and is evaluated again each time it is enumerated.
            var selectedExpime = selectedErgazomenoi
                .Where(se => !SelectedErgazomenoi.Select(e => e.ErgazomenosId).Contains(se.ErgazomenosId));

            var ids = selectedExpime.Select(se => se.ErgazomenosId);
            // The ids must be taken before SelectedErgazomenoi grows on the next line. Enumerated
            // after that line, the filter would find every new row already selected and yield
            // nothing.
            Request.ErgazomenoiIds.AddRange(ids);
            SelectedErgazomenoi.AddRange(selectedExpime);

            if (Grid != null)
            {
                Grid.Rebind();
            }

            // The toast shows even when every incoming row was already selected and nothing was
            // added.
            _toaster.Success("Οι Εργαζόμενοι προστέθηκαν.");

            StateHasChanged();
        }

        private void RemoveErgazomeno(int ergId)
        {
            // List.Remove drops the first matching id and does nothing if the id is absent.
            Request.ErgazomenoiIds.Remove(ergId);
            // If no row has this id, FirstOrDefault gives null and Remove(null) simply returns
            // false.
            SelectedErgazomenoi.Remove(SelectedErgazomenoi.FirstOrDefault(e => e.ErgazomenosId == ergId));

            if (Grid != null)
            {
                Grid.Rebind();
            }

            StateHasChanged();
        }
    }
}
