/*
 * Renders a page that bulk-starts employees: the user picks a source for candidate employees, sets
 * the start parameters on RequestDto, fetches candidates, selects some of them and saves the
 * selection. The markup is built in code in BuildRenderTree, and the computed Show* and Is*
 * properties decide which fields appear, so most edits only change RequestDto and trigger a
 * re-render. Fetching and saving are not awaited for results. Both are started over SignalR, and
 * progress arrives as events that one shared handler turns into candidate lists, errors, the
 * loading flag and, on a clean finish, navigation to the created archive. OnInitializedAsync joins
 * the SignalR group and subscribes to the events, and DisposeAsync undoes both; the reference
 * lists must be loaded before the contract fields are rendered.
 */
#pragma warning disable 1591

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.MazikesEnergies
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Net.Http;
    using System.Threading.Tasks;
    using FenraRo.AnthropinoDynamiko.DomainLogic;
    using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
    using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orario;
    using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
    using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
    using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
    using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
    using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
    using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
    using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
    using FenraRo.AnthropinoDynamiko.Utilities;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using Telerik.Blazor;
    using Telerik.Blazor.Components;

    /// <summary>
    /// A component to represent the page for a massive start of employees when they are not present already.
    /// </summary>
    [Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
    [Route("/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiEnarksiErgazomenon")]
    public class MazikiEnarksiErgazomenon : ComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Gets or sets the pairs prosopiko http service.
        /// </summary>
        [Inject]
        public PairsProsopikoHttpService PairsHttpService { get; set; }

        /// <summary>
        /// Gets or sets the organogramma pairs http service.
        /// </summary>
        [Inject]
        public PairsHttpService OrganogrammaPairsHttpService { get; set; }

        /// <summary>
        /// Gets or sets the prosopiko signalr service.
        /// </summary>
        /// <value>
        /// The prosopiko signalr service.
        /// </value>
        [Inject]
        public ProsopikoSignalrService ProsopikoSignalrService { get; set; }

        /// <summary>
        /// Gets or sets the navigation manager.
        /// </summary>
        /// <value>
        /// The navigation manager.
        /// </value>
        [Inject]
        public NavigationManager NavigationManager { get; set; }

        /// <summary>
        /// Gets or sets the service for massive actions for employment.
        /// </summary>
        [Inject]
        public MazikesEnergiesHttpService MazikesEnergiesHttpService { get; set; }

        /// <summary>
        /// Gets or sets the application state service.
        /// </summary>
        [Inject]
        public IProsopikoAppStateService _appStateSrv { get; set; }

        /// <summary>
        /// Gets or sets the request dto.
        /// </summary>
        public MazikiEnarksiErgazomenouRequestDto RequestDto { get; set; } = new();

        /// <summary>
        /// Gets or sets the dictionary for the sources of searching for employees.
        /// </summary>
        public Dictionary<PigiAntlisisErgazomenon, string> PigesAntlisisErgazomenon { get; set; }

        /// <summary>
        /// Gets or sets the dictionary for the types dispatch of the employee.
        /// </summary>
        public Dictionary<TyposAnaggeliasErgani, string> TyposAnaggelias { get; set; }

        /// <summary>
        /// Gets or sets the dictionary for the modes work calculation for the payroll of the employee.
        /// </summary>
        public Dictionary<TroposLeitourgiasYpologismou, string> TropoiLeitourgiasYpologismou { get; set; }

        /// <summary>
        /// Gets or sets the list for the type of contract dtos.
        /// </summary>
        public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }

        /// <summary>
        /// Gets or sets the dictionary for the type of employment.
        /// </summary>
        public Dictionary<EidosApascholisis, string> EidiApascholisis { get; set; }

        /// <summary>
        /// Gets or sets the dictionary for the category of employee.
        /// </summary>
        public Dictionary<EidosErgazomenou, string> EidiErgazomenou { get; set; }

        /// <summary>
        /// Gets or sets the dictionary for the kind of educational.
        /// </summary>
        public Dictionary<KatigoriaEkpaidefsis, string> KatigoriesEkpaidefsis { get; set; }

        /// <summary>
        /// Gets or sets the list of pinakes klimakion.
        /// </summary>
        public List<Pair<int, string>> PinakesKlimakion { get; set; }

        /// <summary>
        /// Gets or sets the list of eidikotites.
        /// </summary>
        public List<Pair<int, string>> Eidikotites { get; set; }

        /// <summary>
        /// Gets or sets the list of kladoi.
        /// </summary>
        public List<Pair<int, string>> Kladoi { get; set; }

        /// <summary>
        /// Gets or sets the list of oraria.
        /// </summary>
        public List<Pair<int, string>> Oraria { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is anoigma symvaseon fields ok.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is anoigma symvaseon fields ok; otherwise, <c>false</c>.
        /// </value>
        public bool IsAnoigmaSymvaseonFieldsOk => RequestDto.AnoigmaSymvaseon
                                                    && RequestDto.EidosSymvasisId.HasValue
                                                    && RequestDto.EidosApascholisis.HasValue
                                                    && RequestDto.EidosErgazomenou.HasValue;

        /// <summary>
        /// Gets a value indicating whether this instance is for an eidos symvasis for monimos.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is for an eidos symvasis for monimos; otherwise, <c>false</c>.
        /// </value>
        public bool IsEidosSymvasisMonimos
        {
            get
            {
                // Finds the contract type whose Id equals the selected one. While no contract type
                // is chosen, EidosSymvasisId is null, no entry matches, and the result is null.
                var eidosSymvasis = EidiSymvasis.FirstOrDefault(es => es.Id == RequestDto.EidosSymvasisId);

                // True only when the chosen contract type is a permanent work relationship.
                // BuildRenderTree uses this to show Klados instead of Eidikotita once contract
                // details are enabled.
                return eidosSymvasis != null
                        && eidosSymvasis.SchesiErgasias == SchesiErgasias.Monimos;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is odigies modal open.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is odigies modal open; otherwise, <c>false</c>.
        /// </value>
        public bool IsOdigiesModalOpen { get; set; } = false;

        /// <summary>
        /// Gets a value indicating whether to show imerominiaAnoigmatosKartelon.
        /// </summary>
        public bool ShowImerominiaAnoigmatosKartelon
        {
            get
            {
                // With no source chosen, every Show* property here returns false. As a result,
                // only the source combo box and the usage-instructions modal can appear.
                if (RequestDto.PigiAntlisisErgazomenon.HasValue)
                {
                    // The three Ergani-based sources show the card-opening date. For Excel and any
                    // other source it stays hidden, and so do all the fields that depend on it.
                    return RequestDto.PigiAntlisisErgazomenon.Value == PigiAntlisisErgazomenon.Ergani
                        || RequestDto.PigiAntlisisErgazomenon.Value == PigiAntlisisErgazomenon.ErganiMitroo
                        || RequestDto.PigiAntlisisErgazomenon.Value == PigiAntlisisErgazomenon.ErganiStoixeiaSympliromaMitrooSiemensEM;
                }

                // No source selected, so the opening date is hidden.
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to show imerominiaErgani.
        /// </summary>
        public bool ShowImerominiaErgani
        {
            get
            {
                if (RequestDto.PigiAntlisisErgazomenon.HasValue)
                {
                    // The month picker for the Ergani search appears for Ergani and
                    // ErganiStoixeiaSympliromaMitrooSiemensEM. ErganiMitroo is left out and gets
                    // the current-state switch (ShowTrexousaKatastasi) in its place.
                    return RequestDto.PigiAntlisisErgazomenon.Value == PigiAntlisisErgazomenon.Ergani
                        || RequestDto.PigiAntlisisErgazomenon.Value == PigiAntlisisErgazomenon.ErganiStoixeiaSympliromaMitrooSiemensEM;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to show typoAnaggelias.
        /// </summary>
        public bool ShowTypoAnaggelias => RequestDto.PigiAntlisisErgazomenon == PigiAntlisisErgazomenon.Ergani;

        /// <summary>
        /// Gets a value indicating whether to show trexousaKatastasi.
        /// </summary>
        public bool ShowTrexousaKatastasi
        {
            get
            {
                if (RequestDto.PigiAntlisisErgazomenon.HasValue)
                {
                    // Only the registry source offers a search in the current state.
                    return RequestDto.PigiAntlisisErgazomenon.Value == PigiAntlisisErgazomenon.ErganiMitroo;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to show downloadFile.
        /// </summary>
        public bool ShowDownloadFile
        {
            get
            {
                if (RequestDto.PigiAntlisisErgazomenon.HasValue)
                {
                    // Excel replaces the whole date and parameter section with the template
                    // download and the file upload controls.
                    return RequestDto.PigiAntlisisErgazomenon.Value == PigiAntlisisErgazomenon.Excel;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is loading.
        /// </summary>
        public bool IsLoading { get; set; } = false;

        /// <summary>
        /// Gets or sets the erganiErgazomenoiEidikaEntypa.
        /// </summary>
        public List<ErganiErgazomenosEidikaEntypaBasicDto> ErganiErgazomenoiEidikaEntypa { get; set; }

        /// <summary>
        /// Gets or sets the erganiErgazomenoiMitroo.
        /// </summary>
        public List<ErganiErgazomenosBasicDto> ErganiErgazomenoiMitroo { get; set; }

        /// <summary>
        /// Gets or sets the ergazomenoiProsopikoExcel.
        /// </summary>
        public List<ErgazomenosProsopikoExcel> ErgazomenoiProsopikoExcel { get; set; }

        /// <summary>
        /// Gets or sets the selectedErganiErgazomenoiEidikaEntypa.
        /// </summary>
        public List<ErganiErgazomenosEidikaEntypaBasicDto> SelectedErganiErgazomenoiEidikaEntypa { get; set; }

        /// <summary>
        /// Gets or sets the selectedErganiErgazomenoi.
        /// </summary>
        public List<ErganiErgazomenosBasicDto> SelectedErganiErgazomenoi { get; set; }

        /// <summary>
        /// Gets or sets the selectedErgazomenoiProsopikoExcel.
        /// </summary>
        public List<ErgazomenosProsopikoExcel> SelectedErgazomenoiProsopikoExcel { get; set; }

        /// <summary>
        /// Gets or sets the ypologismos progress.
        /// </summary>
        public MazikiEnarksiApoErganiProgressDto YpologismosProgress { get; set; }

        /// <summary>
        /// An asynchronous lifecycle method that returns a Task.
        /// </summary>
        /// <returns>an awaitable task.</returns>
        protected override async Task OnInitializedAsync()
        {
            // Joins the SignalR group and subscribes to the progress events before anything else
            // runs. DisposeAsync leaves the same group and removes the same handlers.
            await this.registerToSignalR();

            // Each enum becomes a dictionary from value to description. AddComboBox binds these
            // dictionaries through their "Key" and "Value" fields.
            TyposAnaggelias = EnumHelper.GetDescriptionsEnum<TyposAnaggeliasErgani>();

            PigesAntlisisErgazomenon = EnumHelper.GetDescriptionsEnum<PigiAntlisisErgazomenon>();

            TropoiLeitourgiasYpologismou = EnumHelper.GetDescriptionsEnum<TroposLeitourgiasYpologismou>();

            EidiApascholisis = EnumHelper.GetDescriptionsEnum<EidosApascholisis>();

            EidiErgazomenou = EnumHelper.GetDescriptionsEnum<EidosErgazomenou>();

            KatigoriesEkpaidefsis = EnumHelper.GetDescriptionsEnum<KatigoriaEkpaidefsis>();

            // Load reference data using Http Requests
            PinakesKlimakion = await PairsHttpService.GetPinakesKlimakion();
            // The contract types must be loaded before IsEidosSymvasisMonimos runs, because that
            // property searches this list during rendering.
            EidiSymvasis = await PairsHttpService.GetEidiSymvasisBaseCached();
            Eidikotites = await OrganogrammaPairsHttpService.GetEidikotitesCached();
            Kladoi = await OrganogrammaPairsHttpService.GetKladousCached();
            Oraria = await PairsHttpService.GetOraria();
        }

        /// <summary>
        /// Changing the source drops every fetched candidate list so rows from one source can never
        /// be saved under another. The selection lists are cleared as well.
        /// </summary>
        private void OnPigiAntlisisChanged()
        {
            // Setting each list to null removes its grid from the page. Clearing the selections
            // also hides the save button, because that button appears only while some selection is
            // non-empty.
            ErganiErgazomenoiEidikaEntypa = null;
            ErganiErgazomenoiMitroo = null;
            ErgazomenoiProsopikoExcel = null;
            SelectedErganiErgazomenoiEidikaEntypa = null;
            SelectedErganiErgazomenoi = null;
            SelectedErgazomenoiProsopikoExcel = null;
        }

        /// <summary>
        /// Wraps up to 10 chosen files as named stream contents and uploads them in one call. The
        /// rows parsed from the upload become the Excel candidate list, and the user then selects
        /// rows from that list for saving.
        /// </summary>
        private async Task HandleFileUpload(InputFileChangeEventArgs e)
        {
            List<TaldevelStreamContent> taldevelStreamContents = new List<TaldevelStreamContent>();

            // If more than 10 files are chosen, Blazor's GetMultipleFiles throws instead of
            // truncating the list.
            foreach (IBrowserFile file in e.GetMultipleFiles(maximumFileCount: 10))
            {
                taldevelStreamContents.Add(new TaldevelStreamContent
                {
                    FileName = file.Name,
                    StreamContent = new StreamContent(file.OpenReadStream(_appStateSrv
                                                                              .FrontEndOptions
                                                                              .MaxAllowedUploadSizeInBytes)),
                });
            }

            var ergazomenoiProsopikoExcel = await MazikesEnergiesHttpService.UploadExcelErgazomenon(taldevelStreamContents);

            // A non-null list makes ErgazomenosExcelList render. The rows the user picks come back
            // through its OnSelectedErgazomenoiExcelChanged callback.
            this.ErgazomenoiProsopikoExcel = ergazomenoiProsopikoExcel;

        }

        /// <summary>
        /// Method to execute when the button "Antlisi" is clicked.
        /// </summary>
        /// <returns>an awaitable task.</returns>
        public async Task OnAntlisiClicked()
        {
            // Turns on the progress bar. It is turned off only in the progress handler, once an
            // error arrives or the run finishes.
            this.IsLoading = true;

            // Only starts the fetch on the server. The candidates come back as progress events
            // carrying ErganiErgazomenoiEidikaEntypa or ErganiErgazomenoiMitroo.
            await ProsopikoSignalrService.StartMazikiEnarksiErgazomenonAntlisi(RequestDto);
        }

        /// <summary>
        /// Method to execute when the button "Apothikusi" is clicked.
        /// </summary>
        /// <returns>an awaitable task.</returns>
        public async Task OnApothikeusiClicked()
        {
            // The loading flag follows the same rule as in OnAntlisiClicked: the progress handler
            // clears it.
            this.IsLoading = true;

            // Removes the errors of the previous run so their alerts disappear. The
            // null-conditional covers the case where no run has reported progress yet.
            YpologismosProgress?.Errors.Clear();

            // The selection list read here must match the source, because each source fills a
            // different candidate list. ErganiMitroo fills the registry list, which
            // ErganiErgazomenosBasicList shows.
            if (RequestDto.PigiAntlisisErgazomenon == PigiAntlisisErgazomenon.ErganiMitroo)
            {
                // Only the AFM of each selected registry row is sent.
                RequestDto.EpilegmenoiErgazomenoiAfms = SelectedErganiErgazomenoi
                    .Select(ee => ee.Afm)
                    .ToList();
            }
            else if (RequestDto.PigiAntlisisErgazomenon == PigiAntlisisErgazomenon.Ergani ||
                     RequestDto.PigiAntlisisErgazomenon == PigiAntlisisErgazomenon.ErganiStoixeiaSympliromaMitrooSiemensEM)
            {
                // Both of these sources produce the special-forms list, so their selections are
                // read from the same list.
                RequestDto.EpilegmenoiErgazomenoiAfms = SelectedErganiErgazomenoiEidikaEntypa
                    .Select(ee => ee.Afm)
                    .ToList();
            }
            else if (RequestDto.PigiAntlisisErgazomenon == PigiAntlisisErgazomenon.Excel)
            {
                // Sends at most 20 rows, in line with the warning shown for the Excel source. For
                // example, if 25 rows are selected, only the first 20 are sent and the other 5 are
                // left out of this run.
                RequestDto.ErgazomenoiExcel = SelectedErgazomenoiProsopikoExcel.Take(20).ToList();
            }
            // Saving reports progress through OnMazikiEnarksiErgazomenonApothikeusiProgressed,
            // which is wired to the same handler as fetching.
            await ProsopikoSignalrService.StartMazikiEnarksiErgazomenonApothikeusi(RequestDto);
        }

        /// <summary>
        /// Handles progress from both fetch and save. Each event carries a full snapshot, and the
        /// fields set in it decide which lists change, whether loading stops and whether to
        /// navigate away.
        /// </summary>
        private void MazikiEnarksiErgazomenonAntlisiProgressed(object sender, MazikiEnarksiApoErganiProgressDto e)
        {
            // Each event replaces the previous snapshot completely. Errors shown on the page are
            // always the ones from the latest event.
            YpologismosProgress = e;

            // Any error stops the loading indicator, including non-stopping ones that are shown as
            // warnings. A finished run stops it too.
            if (YpologismosProgress.Errors.Any()
                || YpologismosProgress.Finished)
            {
                IsLoading = false;
            }

            if (YpologismosProgress != null
                && YpologismosProgress.ErganiErgazomenoiEidikaEntypa != null)
            {
                // Receiving the special-forms list clears the registry list, so at most one Ergani
                // grid is shown at a time.
                ErganiErgazomenoiEidikaEntypa = YpologismosProgress.ErganiErgazomenoiEidikaEntypa;
                ErganiErgazomenoiMitroo = null;
            }

            if (YpologismosProgress != null
                && YpologismosProgress.ErganiErgazomenoiMitroo != null)
            {
                // This mirrors the previous step: the registry list takes over and the
                // special-forms grid is removed.
                ErganiErgazomenoiMitroo = YpologismosProgress.ErganiErgazomenoiMitroo;
                ErganiErgazomenoiEidikaEntypa = null;
            }

            if (YpologismosProgress != null
                && YpologismosProgress.Finished)
            {
                // Navigates to the created archive only after a finish with an id and no errors. A
                // finish that has both an id and errors keeps the user on the page, where
                // BuildRenderTree shows a link to the archive.
                if (YpologismosProgress.ArcheioErganiId.HasValue
                && !YpologismosProgress.Errors.Any())
                {
                    NavigationManager.NavigateTo($"ArcheiaErgani/{YpologismosProgress.ArcheioErganiId.Value}");
                }
            }

            // The event may be raised outside the component's dispatcher, so the re-render is
            // queued through InvokeAsync. The task is discarded so the synchronous handler does
            // not block.
            _ = InvokeAsync(StateHasChanged);
        }

        private async Task DownloadProtypoExcel()
        {
            // Requests the empty Excel template that users fill in and then upload.
            await MazikesEnergiesHttpService.GetProtypoExcel();
        }

        /// <summary>
        /// Either way, the contract type, employment type and employee type start empty. When
        /// contracts are enabled, IsAnoigmaSymvaseonFieldsOk therefore stays false until all three
        /// are chosen again.
        /// </summary>
        private void OnAnoigmaSymvaseonChanged()
        {
            if (RequestDto.AnoigmaSymvaseon)
            {
                RequestDto.EidosSymvasisId = default(int?);
                RequestDto.EidosApascholisis = default(EidosApascholisis?);
                RequestDto.EidosErgazomenou = default(EidosErgazomenou?);
            }
            else
            {
                RequestDto.EidosSymvasisId = default(int?);
                RequestDto.EidosApascholisis = default(EidosApascholisis?);
                RequestDto.EidosErgazomenou = default(EidosErgazomenou?);
                // Disabling contracts also disables contract details. The details handler is
                // called directly here because the details switch is no longer rendered and cannot
                // raise its own change.
                RequestDto.AnoigmaStoicheionSymvasis = false;
                OnAnoigmaStoixeionSymvasisChanged();
            }
        }

        private void OnAnoigmaStoixeionSymvasisChanged()
        {
            // Both branches clear Klados and Eidikotita. Which one is offered depends on the
            // contract type, so a value left over from an earlier choice would not match the field
            // now shown.
            if (RequestDto.AnoigmaStoicheionSymvasis)
            {
                RequestDto.KladosId = default(int?);
                RequestDto.EidikotitaId = default(int?);
            }
            else
            {
                RequestDto.KladosId = default(int?);
                RequestDto.EidikotitaId = default(int?);
            }
        }

        #region SignalR
        /// <summary>
        /// The group name must match the one used in DisposeAsync; otherwise the connection would
        /// stay in the group after the page closes.
        /// </summary>
        private async Task registerToSignalR()
        {
            await ProsopikoSignalrService.JoinGroupAsync("pub_maziki_enarksi_ergazomenon");

            ProsopikoSignalrService.OnMazikiEnarksiErgazomenonAntlisiProgressed += MazikiEnarksiErgazomenonAntlisiProgressed;
            // The fetch and save events share one handler, so both update the same progress, lists
            // and loading flag.
            ProsopikoSignalrService.OnMazikiEnarksiErgazomenonApothikeusiProgressed += MazikiEnarksiErgazomenonAntlisiProgressed;
        }

        /// <summary>
        /// Leaves the group and removes both handlers, so the SignalR service no longer calls into
        /// this component after it is disposed.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            await ProsopikoSignalrService.LeaveGroupAsync("pub_maziki_enarksi_ergazomenon");

            // Removal uses the same delegate target that was added in registerToSignalR.
            ProsopikoSignalrService.OnMazikiEnarksiErgazomenonAntlisiProgressed -= MazikiEnarksiErgazomenonAntlisiProgressed;
            ProsopikoSignalrService.OnMazikiEnarksiErgazomenonApothikeusiProgressed -= MazikiEnarksiErgazomenonAntlisiProgressed;
        }
        #endregion

        /// <summary>
        /// Method to return the absolute URL of a site.
        /// </summary>
        /// <param name="url">the relative url.</param>
        /// <returns>the absolute url.</returns>
        public string ToAbsoluteUrl(string url)
        {
            // Drops the first character of url and appends the rest to BaseUri. For example,
            // "/ArcheiaErgani/5" becomes BaseUri followed by "ArcheiaErgani/5", so url is expected
            // to start with a slash. An empty string makes Remove throw.
            return NavigationManager.BaseUri + url.Remove(0, 1);
        }

        #region Rendering
        /// <summary>
        /// Builds the markup of the page.
        /// </summary>
        /// <param name="builder">the render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // RequestDto is created with the component, so the form normally renders. If it were
            // null, only the instructions modal would be built.
            if (RequestDto != null)
            {
                // Sequence numbers are fixed literals, each used once in this method. This lets
                // Blazor's diff match frames between renders even when conditional blocks appear
                // or disappear.
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "card");

                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "card-header gradient-header py-1 d-flex flex-row");
                builder.AddMarkupContent(4, "<h4 class=\"card-title py-1 my-auto mr-auto\">Μαζική Έναρξη Εργαζομένων - Παράμετροι Ενέργειας</h4>");
                builder.OpenElement(5, "button");
                builder.AddAttribute(6, "class", "btn btn-sm btn-primary m-0 text-white");
                builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsOdigiesModalOpen = true));
                builder.AddContent(8, "Οδηγίες Χρήσης");
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "card-body");

                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "row mb-2");

                builder.OpenElement(13, "div");
                // The source column is narrower when a second field shares the row. This happens
                // when the Ergani month picker or the current-state switch is shown.
                builder.AddAttribute(14, "class", "form-group " + (ShowImerominiaErgani || ShowTrexousaKatastasi ? "col-md-3" : "col-md-6") + " mb-2 d-flex flex-column");
                builder.AddMarkupContent(15, "<label>Πηγή Άντλησης</label>");
                // Changing the source runs OnPigiAntlisisChanged, which drops all candidate lists
                // and selections.
                AddComboBox(builder, 16, PigesAntlisisErgazomenon, "Key", "Value", RequestDto.PigiAntlisisErgazomenon, value => RequestDto.PigiAntlisisErgazomenon = value, () => RequestDto.PigiAntlisisErgazomenon, OnPigiAntlisisChanged);
                builder.CloseElement();

                // The Excel source and the other sources show different controls in this row.
                if (ShowDownloadFile)
                {
                    builder.OpenElement(17, "div");
                    builder.AddAttribute(18, "class", "form-group col-md-3 mb-2 d-flex flex-column");
                    builder.AddMarkupContent(19, "<label>Κατέβασμα Πρότυπου Αρχείου Excel</label>");
                    builder.OpenElement(20, "button");
                    builder.AddAttribute(21, "class", "btn btn-primary");
                    builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, DownloadProtypoExcel));
                    builder.AddContent(23, "Κατέβασμα");
                    builder.CloseElement();
                    builder.CloseElement();

                    builder.OpenElement(24, "div");
                    builder.AddAttribute(25, "class", "form-group col-md-3 mb-2 d-flex flex-column");
                    builder.AddMarkupContent(26, "<label>Ανέβασμα Συμπληρωμένου Αρχείου Excel</label>");
                    builder.OpenComponent<InputFile>(27);
                    builder.AddAttribute(28, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, HandleFileUpload));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
                else
                {
                    // The date picker only shows for Ergani-based sources. However, the fields
                    // below depend on the date value itself, so a date entered under one source
                    // keeps them visible after the source changes.
                    if (ShowImerominiaAnoigmatosKartelon)
                    {
                        builder.OpenElement(29, "div");
                        builder.AddAttribute(30, "class", "form-group col-md-3 mb-2");
                        builder.AddMarkupContent(31, "<label>Ημερομηνία Ανοίγματος Καρτελών</label>");
                        AddDatePicker(builder, 32, RequestDto.ImerominiaAnoigmatosKartelon, value => RequestDto.ImerominiaAnoigmatosKartelon = value, () => RequestDto.ImerominiaAnoigmatosKartelon);
                        builder.CloseElement();
                    }

                    // All remaining parameters stay hidden until the card-opening date is set. For
                    // example, choosing Ergani shows only the date; once a date is picked, the
                    // month, announcement type, GovHub, calculation mode, schedule and contract
                    // fields appear.
                    if (RequestDto.ImerominiaAnoigmatosKartelon.HasValue)
                    {
                        if (ShowImerominiaErgani)
                        {
                            builder.OpenElement(33, "div");
                            builder.AddAttribute(34, "class", "form-group col-md-3 mb-2 d-flex flex-column");
                            builder.AddMarkupContent(35, "<label>Μήνας Αναζήτησης Εργάνη</label>");
                            // Shows the date as month and year, and uses the Year calendar view as
                            // the lowest level, so the user picks a month rather than a day.
                            AddDatePicker(builder, 36, RequestDto.ImerominiaAnazitisisErgani, value => RequestDto.ImerominiaAnazitisisErgani = value, () => RequestDto.ImerominiaAnazitisisErgani, "w-100", "MMMM/yyyy", CalendarView.Year);
                            builder.CloseElement();
                        }

                        if (ShowTypoAnaggelias)
                        {
                            builder.OpenElement(37, "div");
                            builder.AddAttribute(38, "class", "form-group col-md-3 mb-2 d-flex flex-column");
                            builder.AddMarkupContent(39, "<label>Τύπος Αναγγελίας</label>");
                            AddComboBox(builder, 40, TyposAnaggelias, "Key", "Value", RequestDto.TyposAnaggeliasErgani, value => RequestDto.TyposAnaggeliasErgani = value, () => RequestDto.TyposAnaggeliasErgani);
                            builder.CloseElement();
                        }

                        if (ShowTrexousaKatastasi)
                        {
                            builder.OpenElement(41, "div");
                            builder.AddAttribute(42, "class", "form-group col-md-3 mb-2 d-flex flex-column");
                            builder.AddMarkupContent(43, "<label>Αναζήτηση στην Τρέχουσα Κατάσταση</label>");
                            AddSwitch(builder, 44, RequestDto.AnazitisiSeTrexousaKatastasi, value => RequestDto.AnazitisiSeTrexousaKatastasi = value, () => RequestDto.AnazitisiSeTrexousaKatastasi);
                            builder.CloseElement();
                        }

                        builder.OpenElement(45, "div");
                        // When the announcement type is shown, the following fields use col-md-4
                        // so they fit around it; otherwise they use wider columns.
                        builder.AddAttribute(46, "class", "form-group " + (ShowTypoAnaggelias ? "col-md-4" : "col-md-3") + " mb-2 d-flex flex-column");
                        builder.AddMarkupContent(47, "<label>Ενημέρωση Στοιχείων Εργαζομένων απο GovHub</label>");
                        AddSwitch(builder, 48, RequestDto.EnimerosiStoixeionApoGovhub, value => RequestDto.EnimerosiStoixeionApoGovhub = value, () => RequestDto.EnimerosiStoixeionApoGovhub);
                        builder.CloseElement();

                        builder.OpenElement(49, "div");
                        builder.AddAttribute(50, "class", "form-group " + (ShowTypoAnaggelias ? "col-md-4" : "col-md-6") + " mb-2 d-flex flex-column");
                        builder.AddMarkupContent(51, "<label>Τρόπος Λειτουργίας Υπολογισμού</label>");
                        AddComboBox(builder, 52, TropoiLeitourgiasYpologismou, "Key", "Value", RequestDto.TroposLeitourgiasYpologismou, value => RequestDto.TroposLeitourgiasYpologismou = value, () => RequestDto.TroposLeitourgiasYpologismou);
                        builder.CloseElement();

                        builder.OpenElement(53, "div");
                        builder.AddAttribute(54, "class", "form-group " + (ShowTypoAnaggelias ? "col-md-4" : "col-md-6") + " mb-2 d-flex flex-column");
                        builder.AddMarkupContent(55, "<label>Ωράριο</label>");
                        builder.OpenComponent<OrarioDd>(56);
                        builder.AddAttribute(57, "OrarioId", RequestDto.OrarioId);
                        // The dropdown may report no schedule, which clears the field.
                        builder.AddAttribute(58, "OnOrarioChanged", EventCallback.Factory.Create<int?>(this, orarioId => RequestDto.OrarioId = orarioId));
                        builder.CloseComponent();
                        builder.CloseElement();

                        builder.OpenElement(59, "div");
                        builder.AddAttribute(60, "class", "form-group col-md-12 mb-2 d-flex flex-column");
                        builder.AddMarkupContent(61, "<label>Άνοιγμα Συμβάσεων για τους Εργαζομένους που θα αντληθούν</label>");
                        // Toggling this switch runs OnAnoigmaSymvaseonChanged, which resets the
                        // contract fields that follow.
                        AddSwitch(builder, 62, RequestDto.AnoigmaSymvaseon, value => RequestDto.AnoigmaSymvaseon = value, () => RequestDto.AnoigmaSymvaseon, OnAnoigmaSymvaseonChanged);
                        builder.CloseElement();

                        if (RequestDto.AnoigmaSymvaseon)
                        {
                            builder.OpenElement(63, "div");
                            builder.AddAttribute(64, "class", "form-group col-md-3 mb-2 d-flex flex-column");
                            builder.AddMarkupContent(65, "<label>Είδος Σύμβασης</label>");
                            AddComboBox(builder, 66, EidiSymvasis, "Id", "Perigrafi", RequestDto.EidosSymvasisId, value => RequestDto.EidosSymvasisId = value, () => RequestDto.EidosSymvasisId);
                            builder.CloseElement();

                            builder.OpenElement(67, "div");
                            builder.AddAttribute(68, "class", "form-group col-md-3 mb-2 d-flex flex-column");
                            builder.AddMarkupContent(69, "<label>Είδος Απασχόλησης</label>");
                            AddComboBox(builder, 70, EidiApascholisis, "Key", "Value", RequestDto.EidosApascholisis, value => RequestDto.EidosApascholisis = value, () => RequestDto.EidosApascholisis);
                            builder.CloseElement();

                            builder.OpenElement(71, "div");
                            builder.AddAttribute(72, "class", "form-group col-md-3 mb-2 d-flex flex-column");
                            builder.AddMarkupContent(73, "<label>Είδος Εργαζομένων</label>");
                            AddComboBox(builder, 74, EidiErgazomenou, "Key", "Value", RequestDto.EidosErgazomenou, value => RequestDto.EidosErgazomenou = value, () => RequestDto.EidosErgazomenou);
                            builder.CloseElement();

                            builder.OpenElement(75, "div");
                            builder.AddAttribute(76, "class", "form-group col-md-3 mb-2 d-flex flex-column");
                            builder.AddMarkupContent(77, "<label>Ημ. Λήξης Σύμβασης</label>");
                            AddDatePicker(builder, 78, RequestDto.ImerominiaLixisSymvasis, value => RequestDto.ImerominiaLixisSymvasis = value, () => RequestDto.ImerominiaLixisSymvasis, "w-100");
                            builder.CloseElement();

                            // The contract-details switch appears only after the contract type,
                            // employment type and employee type are all chosen.
                            if (IsAnoigmaSymvaseonFieldsOk)
                            {
                                builder.OpenElement(79, "div");
                                builder.AddAttribute(80, "class", "form-group col-md-3 mb-2 d-flex flex-column");
                                builder.AddMarkupContent(81, "<label>Άνοιγμα Στοιχείων Σύμβασεις για τις Συμβάσεις που θα δημιουργηθούν</label>");
                                AddSwitch(builder, 82, RequestDto.AnoigmaStoicheionSymvasis, value => RequestDto.AnoigmaStoicheionSymvasis = value, () => RequestDto.AnoigmaStoicheionSymvasis, OnAnoigmaStoixeionSymvasisChanged);
                                builder.CloseElement();

                                if (RequestDto.AnoigmaStoicheionSymvasis)
                                {
                                    builder.OpenElement(83, "div");
                                    builder.AddAttribute(84, "class", "form-group col-md-3 mb-2 d-flex flex-column");
                                    builder.AddMarkupContent(85, "<label>Κατηγορία Εκπαίδευσης</label>");
                                    AddComboBox(builder, 86, KatigoriesEkpaidefsis, "Key", "Value", RequestDto.KatigoriaEkpaidefsis, value => RequestDto.KatigoriaEkpaidefsis = value, () => RequestDto.KatigoriaEkpaidefsis);
                                    builder.CloseElement();

                                    builder.OpenElement(87, "div");
                                    builder.AddAttribute(88, "class", "form-group col-md-3 mb-2 d-flex flex-column");
                                    builder.AddMarkupContent(89, "<label>Πίνακας Κλιμακίων</label>");
                                    AddComboBox(builder, 90, PinakesKlimakion, "Key", "Value", RequestDto.PinakasKlimakionId, value => RequestDto.PinakasKlimakionId = value, () => RequestDto.PinakasKlimakionId);
                                    builder.CloseElement();

                                    // A permanent contract type asks for a Klados; any other
                                    // contract type asks for an Eidikotita. Only one of the two is
                                    // bound at a time.
                                    if (IsEidosSymvasisMonimos)
                                    {
                                        builder.OpenElement(91, "div");
                                        builder.AddAttribute(92, "class", "form-group col-md-3 mb-2 d-flex flex-column");
                                        builder.AddMarkupContent(93, "<label>Κλάδος</label>");
                                        AddComboBox(builder, 94, Kladoi, "Key", "Value", RequestDto.KladosId, value => RequestDto.KladosId = value, () => RequestDto.KladosId);
                                        builder.CloseElement();
                                    }
                                    else
                                    {
                                        builder.OpenElement(95, "div");
                                        builder.AddAttribute(96, "class", "form-group col-md-3 mb-2 d-flex flex-column");
                                        builder.AddMarkupContent(97, "<label>Ειδικότητα</label>");
                                        AddComboBox(builder, 98, Eidikotites, "Key", "Value", RequestDto.EidikotitaId, value => RequestDto.EidikotitaId = value, () => RequestDto.EidikotitaId);
                                        builder.CloseElement();
                                    }
                                }
                            }
                        }
                    }
                }

                // Closes the parameter row; the action buttons follow in their own centred block.
                builder.CloseElement();

                builder.OpenElement(99, "div");
                builder.AddAttribute(100, "class", "w-100 d-flex flex-column flex-wrap justify-content-center align-items-center mt-2");

                // The search button needs a non-Excel source and an opening date. Excel candidates
                // come from the upload instead.
                if (!ShowDownloadFile && RequestDto.ImerominiaAnoigmatosKartelon.HasValue)
                {
                    builder.OpenElement(101, "button");
                    builder.AddAttribute(102, "type", "button");
                    builder.AddAttribute(103, "class", "btn btn-primary");
                    builder.AddAttribute(104, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAntlisiClicked));
                    builder.AddContent(105, "Αναζήτηση Εργαζομένων");
                    builder.CloseElement();
                }

                // Warns about the 20-row limit that OnApothikeusiClicked applies with Take(20).
                if (RequestDto.PigiAntlisisErgazomenon == PigiAntlisisErgazomenon.Excel)
                {
                    builder.AddMarkupContent(106, "<div class=\"alert alert-warning\" role=\"alert\">Στην Άντληση απο Excel είναι δυνατή η εισαγωγή έως 20 Εργαζομένους την φορά!</div>");
                }

                // The save button appears as soon as any of the three selection lists holds at
                // least one row.
                if ((SelectedErganiErgazomenoiEidikaEntypa != null && SelectedErganiErgazomenoiEidikaEntypa.Any())
                    || (SelectedErganiErgazomenoi != null && SelectedErganiErgazomenoi.Any())
                    || (SelectedErgazomenoiProsopikoExcel != null && SelectedErgazomenoiProsopikoExcel.Any()))
                {
                    builder.OpenElement(107, "button");
                    builder.AddAttribute(108, "type", "button");
                    builder.AddAttribute(109, "class", "btn btn-primary ml-2");
                    builder.AddAttribute(110, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnApothikeusiClicked));
                    builder.AddContent(111, "Άντληση Επιλεγμένων Εργαζομένων");
                    builder.CloseElement();
                }

                // This link covers the case where automatic navigation is skipped: the run
                // finished and created an archive but also reported errors. It opens in a new tab
                // so the errors stay visible on this page.
                if (YpologismosProgress != null
                    && YpologismosProgress.Finished
                    && YpologismosProgress.ArcheioErganiId.HasValue
                    && YpologismosProgress.Errors.Any())
                {
                    builder.OpenElement(112, "a");
                    builder.AddAttribute(113, "class", "btn btn-primary ml-2");
                    builder.AddAttribute(114, "href", $"ArcheiaErgani/{YpologismosProgress.ArcheioErganiId.Value}");
                    builder.AddAttribute(115, "target", "_blank");
                    builder.AddContent(116, "Αρχείο ΕΑΠ");
                    builder.CloseElement();
                }

                builder.CloseElement();

                // An indeterminate, full-width animated bar that stays visible while IsLoading is
                // true.
                if (IsLoading)
                {
                    builder.AddMarkupContent(117, "<div class=\"progress\"><div class=\"progress-bar progress-bar-striped progress-bar-animated\" role=\"progressbar\" aria-valuenow=\"75\" aria-valuemin=\"0\" aria-valuemax=\"100\" style=\"width: 100%\"></div></div>");
                }

                if (YpologismosProgress != null)
                {
                    builder.OpenElement(118, "div");
                    builder.AddAttribute(119, "class", "d-flex flex-column align-items-center justify-content-center");

                    if (YpologismosProgress.Errors.Any())
                    {
                        // Stopping errors show in red and all other errors in yellow, one alert
                        // each.
                        foreach (var error in YpologismosProgress.Errors)
                        {
                            builder.OpenElement(120, "div");
                            builder.AddAttribute(121, "class", "alert " + (error.IsStoppingError ? "alert-danger" : "alert-warning"));
                            builder.AddAttribute(122, "role", "alert");
                            builder.AddContent(123, error.ErrorMessage);
                            builder.CloseElement();
                        }
                    }

                    builder.CloseElement();
                }

                // Closes the card body and then the card; the candidate grids are rendered below
                // the card.
                builder.CloseElement();
                builder.CloseElement();

                // The progress handler keeps at most one of the two Ergani lists non-null. The
                // Excel list is filled only by the upload.
                if (ErganiErgazomenoiEidikaEntypa != null)
                {
                    builder.OpenComponent<ErganiErgazomenosEidikaEntypaBasicList>(124);
                    builder.AddAttribute(125, "ErganiErgazomenoiEidikaEntypa", ErganiErgazomenoiEidikaEntypa);
                    // The grid reports its current selection, and OnApothikeusiClicked later reads
                    // it to build the AFM list.
                    builder.AddAttribute(126, "OnSelectedErganiErgazomenoiEidikaEntypaChanged", EventCallback.Factory.Create<List<ErganiErgazomenosEidikaEntypaBasicDto>>(this, selected => SelectedErganiErgazomenoiEidikaEntypa = selected));
                    builder.CloseComponent();
                }

                if (ErganiErgazomenoiMitroo != null)
                {
                    builder.OpenComponent<ErganiErgazomenosBasicList>(127);
                    builder.AddAttribute(128, "ErganiErgazomenoi", ErganiErgazomenoiMitroo);
                    builder.AddAttribute(129, "OnSelectedErganiErgazomenoiChanged", EventCallback.Factory.Create<List<ErganiErgazomenosBasicDto>>(this, selected => SelectedErganiErgazomenoi = selected));
                    builder.CloseComponent();
                }

                if (ErgazomenoiProsopikoExcel != null)
                {
                    builder.OpenComponent<ErgazomenosExcelList>(130);
                    builder.AddAttribute(131, "ErgazomenoiExcel", ErgazomenoiProsopikoExcel);
                    builder.AddAttribute(132, "OnSelectedErgazomenoiExcelChanged", EventCallback.Factory.Create<List<ErgazomenosProsopikoExcel>>(this, selected => SelectedErgazomenoiProsopikoExcel = selected));
                    builder.CloseComponent();
                }
            }

            // The modal is always part of the tree, whether or not RequestDto is null. Its
            // visibility comes only from IsOpen.
            builder.OpenComponent<Modal>(133);
            builder.AddAttribute(134, "WindowSize", "md");
            builder.AddAttribute(135, "Title", "Οδηγίες Χρήσης");
            builder.AddAttribute(136, "IsOpen", IsOdigiesModalOpen);
            // Closing the modal resets the flag, so the header button can open it again.
            builder.AddAttribute(137, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsOdigiesModalOpen = false));
            builder.AddAttribute(138, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(0,
                "<div><p>Γενικές Οδηγίες</p>"
                + "<p>Τα πεδία Ημερομηνία Ανοίγματος Καρτελών, Πηγή Άντλησης και Τρόπος Λειτουργίας Υπολογισμού είναι υποχρεωτικά!</p>"
                + "<h4>Εργάνη - Αναγγελίες Κοινωφελών</h4>"
                + "<p>Για την άντληση απο Εργάνη είναι υποχρεωτικό και το πεδίο Ημερομηνία Αναζήτησης Εργάνη.</p>"
                + "<p>Τα υπόλοιπα πεδία μπορούν να συμπληρωθούν και εκ των υστέρων μετά την άντληση των Εργαζομένων.</p>"
                + "<p>Για την Δημιουργία Συμβάσεων τα πεδία Είδος Σύμβασης, Είδος Απασχόλησης και Είδος Εργαζομένου είναι υποχρεωτικά.</p>"
                + "<p>Για την Δημιουργία Στοιχείων Συμβάσεων είναι προϋπόθεση να έχετε συμπληρώσει όλα τα πεδία που απαιτούνται για την Δημιουργία Συμβάσεων και στην συνέχεια να επιλέξετε Ειδικότητα ή Κλάδο.</p></div>")));
            builder.CloseComponent();
        }

        /// <summary>
        /// Renders a TelerikComboBox bound to one RequestDto field. OpenRegion gives the helper its
        /// own sequence space, so its internal numbers 0 to 9 do not clash with the caller's
        /// numbers, even when the helper is used several times.
        /// </summary>
        private void AddComboBox<TItem, TValue>(RenderTreeBuilder builder, int sequence, IEnumerable<TItem> data, string valueField, string textField, TValue value, Action<TValue> valueChanged, Expression<Func<TValue>> valueExpression, Action onChange = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikComboBox<TItem, TValue>>(0);
            builder.AddAttribute(1, "Class", "w-100");
            builder.AddAttribute(2, "Data", data);
            builder.AddAttribute(3, "ValueField", valueField);
            builder.AddAttribute(4, "TextField", textField);
            builder.AddAttribute(5, "Placeholder", "Επιλογή...");
            // OnChange is attached only when a side effect is needed, such as clearing dependent
            // fields. Value changes themselves go through ValueChanged.
            if (onChange != null)
            {
                builder.AddAttribute(6, "OnChange", EventCallback.Factory.Create<object>(this, onChange));
            }
            builder.AddAttribute(7, "Value", value);
            // Value, ValueChanged and ValueExpression together match what @bind-Value generates.
            // ValueExpression tells the component which field it is bound to.
            builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create(this, valueChanged));
            builder.AddAttribute(9, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders a TelerikDatePicker the same way. Optional attributes that are null are left out
        /// so the component's defaults apply, and each attribute keeps its own sequence number
        /// whether present or not.
        /// </summary>
        private void AddDatePicker(RenderTreeBuilder builder, int sequence, DateTime? value, Action<DateTime?> valueChanged, Expression<Func<DateTime?>> valueExpression, string cssClass = null, string format = null, CalendarView? bottomView = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(0);
            if (cssClass != null)
            {
                builder.AddAttribute(1, "Class", cssClass);
            }
            if (format != null)
            {
                builder.AddAttribute(2, "Format", format);
            }
            if (bottomView.HasValue)
            {
                builder.AddAttribute(3, "BottomView", bottomView.Value);
            }
            builder.AddAttribute(4, "Value", value);
            builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create(this, valueChanged));
            builder.AddAttribute(6, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders a TelerikSwitch with the same binding pattern and an optional OnChange hook for
        /// dependent resets.
        /// </summary>
        private void AddSwitch<TValue>(RenderTreeBuilder builder, int sequence, TValue value, Action<TValue> valueChanged, Expression<Func<TValue>> valueExpression, Action onChange = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikSwitch<TValue>>(0);
            if (onChange != null)
            {
                builder.AddAttribute(1, "OnChange", EventCallback.Factory.Create<object>(this, onChange));
            }
            builder.AddAttribute(2, "Value", value);
            builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create(this, valueChanged));
            builder.AddAttribute(4, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }
        #endregion
    }
}
