/*
 * Shows read-only details of the selected employee on an attendance sheet. It also shows progress
 * bars for data-fetch jobs and a tab strip with the sheet's attendance entries and related lists.
 * All data comes from a shared ParousiologioStateService: Model is read from it, and the buttons
 * hand the selected employee id to it. On initialization the component joins five SignalR groups
 * keyed by sheet id and employee id and attaches progress handlers. The "all data" group feeds one
 * progress field, and the four per-category groups share a second field. A job that finishes
 * without errors triggers a toast, a reload of the edit model and OnModelStateChanged;
 * DisposeAsync leaves the groups and detaches the handlers again.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Parousiologio.PeriferiakaParousiologiou;
using System.Linq;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Parousiologio
{
    /// <summary>
    /// LayoutChooser is applied only when the component is rendered as a routed page; when nested
    /// in another component the attribute has no effect.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    public class GroupedKatastasiParousiologiouErgazomenosDetail : ComponentBase, IAsyncDisposable
    {

        #region Parameters

        /// <summary>
        /// Must be set before initialization, because OnInitializedAsync reads the sheet id, the
        /// selected employee id and the SignalR service from it.
        /// </summary>
        [Parameter]
        public ParousiologioStateService ParousiologioStateService { get; set; }

        /// <summary>
        /// Raised after a review and after a fetch job finishes cleanly, so the parent can refresh;
        /// child detail panels also forward their bool through it.
        /// </summary>
        [Parameter]
        public EventCallback<bool> OnModelStateChanged { get; set; }
        #endregion

        #region Properties

        /// <summary>
        /// Read through the state service on every access, so the component keeps no copy of its
        /// own; while it is null nothing is rendered at all.
        /// </summary>
        public GroupedKatastasiParousiologiouErgazomenonDto Model { get { return ParousiologioStateService.EditParousiologioErgazomenosModel; } }

        /// <summary>
        /// Holds the latest progress from any of the four per-category fetch jobs; since they share
        /// this field, only the most recent report is shown, and null hides the bar.
        /// </summary>
        public GenericProgressDto EnimerosiProgressDto { get; set; }

        /// <summary>
        /// Holds progress for the all-data fetch job; it is separate from EnimerosiProgressDto, so
        /// both bars can be visible at the same time.
        /// </summary>
        public GenericProgressDto AntlisiOlonEnimerosiProgressDto { get; set; }
        #endregion

        #region GeneratedProperties
        /// <summary>
        /// Integer percentage, truncated: CurrentIndex 3 of SynoloIndex 8 gives 300 / 8 = 37. A
        /// total of zero or less returns 0 instead of dividing by zero. It dereferences
        /// EnimerosiProgressDto, so it is only read once that is non-null, as BuildRenderTree
        /// ensures.
        /// </summary>
        public int ProgressBarValue
        {
            get
            {
                if (EnimerosiProgressDto.SynoloIndex <= 0) return 0;
                return (EnimerosiProgressDto.CurrentIndex * 100) / EnimerosiProgressDto.SynoloIndex;
            }
        }

        /// <summary>
        /// Same calculation as ProgressBarValue, but for the all-data job's progress; it also
        /// requires a non-null DTO.
        /// </summary>
        public int AntlisiOlonProgressBarValue
        {
            get
            {
                if (AntlisiOlonEnimerosiProgressDto.SynoloIndex <= 0) return 0;
                return (AntlisiOlonEnimerosiProgressDto.CurrentIndex * 100) / AntlisiOlonEnimerosiProgressDto.SynoloIndex;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Blazor runs this only once per component instance; re-registering later goes through
        /// OnInitializedPublic.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await registerToSignalR();
        }

        /// <summary>
        /// Each call first leaves the groups joined last time and detaches every handler, then joins
        /// the groups again and attaches every handler again.
        /// </summary>
        public async Task OnInitializedPublic()
        {
            // Uses the stored suffix, so the groups left are the ones joined last time, even if
            // the sheet or employee in the state service changed since; before the first
            // registration there is nothing to leave.
            if (registeredGroupSuffix != null) await unregisterFromSignalR(registeredGroupSuffix);
            await OnInitializedAsync();
        }

        /// <summary>
        /// Holds "{ParousiologioId}_{SelectedErgazomenosId}" as it was at the last registration; it
        /// stays null until registerToSignalR runs.
        /// </summary>
        private string registeredGroupSuffix;

        /// <summary>
        /// Mirrors registerToSignalR group by group. The four per-category events all drop the same
        /// handler, matching how they were attached.
        /// </summary>
        private async Task unregisterFromSignalR(string suffix)
        {
            var signalr = ParousiologioStateService.MisthodosiaSignalrService;
            await signalr.LeaveGroupAsync($"pub_parousiologio_antlisi_olon_{suffix}");
            signalr.OnAntlisiOlonTonDedomenonParousiologiouProgressed -= AntlisiOlonTonDedomenonParousiologiouErgazomenouProgressed;
            await signalr.LeaveGroupAsync($"pub_parousiologio_antlisi_astheneias_{suffix}");
            signalr.OnAntlisiDedomenonAstheneiasParousiologiouProgressed -= AntlisiDedomenonParousiologiouProgressed;
            await signalr.LeaveGroupAsync($"pub_parousiologio_antlisi_apergias_{suffix}");
            signalr.OnAntlisiDedomenonApergionParousiologiouProgressed -= AntlisiDedomenonParousiologiouProgressed;
            await signalr.LeaveGroupAsync($"pub_parousiologio_antlisi_apousias_{suffix}");
            signalr.OnAntlisiDedomenonApousionParousiologiouProgressed -= AntlisiDedomenonParousiologiouProgressed;
            await signalr.LeaveGroupAsync($"pub_parousiologio_antlisi_yperorion_{suffix}");
            signalr.OnAntlisiDedomenonYperorionParousiologiouProgressed -= AntlisiDedomenonParousiologiouProgressed;
        }

        #region Button events

        /// <summary>
        /// SelectedErgazomenosId.Value throws if no employee is selected. The parent is notified
        /// only after the review call completes.
        /// </summary>
        private async Task OnAnatheorisiClicked()
        {
            await ParousiologioStateService.AnatheorisiKatastasisErgazomenou(ParousiologioStateService.SelectedErgazomenosId.Value);

            await OnModelStateChanged.InvokeAsync();
        }

        /// <summary>
        /// These button handlers only pass the selected id, which may be null, to the state
        /// service. Any progress reported in the joined groups reaches the handlers below rather
        /// than coming back as a return value.
        /// </summary>
        public async Task OnAntlisiOlonTonDedomenonParousiologiouClicked()
         => await ParousiologioStateService.OnAntlisiOlonClicked(ParousiologioStateService.SelectedErgazomenosId);

        public async Task OnAntlisiDedomenonAstheneiasErgazomenouClicked()
            => await ParousiologioStateService.OnAntlisiDedomenonAstheneiasClicked(ParousiologioStateService.SelectedErgazomenosId);

        public async Task OnAntlisiDedomenonApergionErgazomenouClicked()
            => await ParousiologioStateService.OnAntlisiDedomenonApergionClicked(ParousiologioStateService.SelectedErgazomenosId);

        public async Task OnAntlisiDedomenonApousionErgazomenouClicked()
            => await ParousiologioStateService.OnAntlisiDedomenonApousionClicked(ParousiologioStateService.SelectedErgazomenosId);

        public async Task OnAntlisiDedomenonYperorionErgazomenouClicked()
            => await ParousiologioStateService.OnAntlisiDedomenonYperorionClicked(ParousiologioStateService.SelectedErgazomenosId);
        #endregion
        /// <summary>
        /// Declared async void because it is attached to an event. When a job finishes with errors,
        /// the DTO is kept, so the bar goes on showing the error messages until the next report
        /// arrives.
        /// </summary>
        private async void AntlisiDedomenonParousiologiouProgressed(object sender, GenericProgressDto e)
        {
            EnimerosiProgressDto = e;

            if (EnimerosiProgressDto.Finished && !EnimerosiProgressDto.Errors.Any())
            {
                // Clearing the field before the awaits hides the bar on the final StateHasChanged;
                // the edit model is then reloaded for the selected employee so the tabs show the
                // fetched data.
                EnimerosiProgressDto = null;
                ParousiologioStateService.Toaster.Success($"Τα Δεδομένα Αντλήθηκαν.");

                await ParousiologioStateService.FillErgazomenosParousiologioEditModel(ParousiologioStateService.SelectedErgazomenosId.Value, false);

                await OnModelStateChanged.InvokeAsync();
            }

            // Runs in every case, so intermediate progress, error states and the cleared bar all
            // re-render.
            StateHasChanged();
        }

        /// <summary>
        /// Same flow as AntlisiDedomenonParousiologiouProgressed, but it feeds the all-data
        /// progress field, so the two jobs do not overwrite each other's bar.
        /// </summary>
        private async void AntlisiOlonTonDedomenonParousiologiouErgazomenouProgressed(object sender, GenericProgressDto e)
        {
            AntlisiOlonEnimerosiProgressDto = e;

            if (AntlisiOlonEnimerosiProgressDto.Finished && !AntlisiOlonEnimerosiProgressDto.Errors.Any())
            {
                AntlisiOlonEnimerosiProgressDto = null;
                ParousiologioStateService.Toaster.Success($"Τα Δεδομένα Αντλήθηκαν.");

                await ParousiologioStateService.FillErgazomenosParousiologioEditModel(ParousiologioStateService.SelectedErgazomenosId.Value, false);

                await OnModelStateChanged.InvokeAsync();
            }

            StateHasChanged();
        }

        /// <summary>
        /// The suffix is stored first, so a later OnInitializedPublic can leave exactly these
        /// groups. With sheet 12 and employee 345 the first group is
        /// pub_parousiologio_antlisi_olon_12_345. Each call adds the handlers again, and += does
        /// not deduplicate, which is why OnInitializedPublic unregisters before calling this.
        /// </summary>
        private async Task registerToSignalR()
        {
            registeredGroupSuffix = $"{ParousiologioStateService.ParousiologioId}_{ParousiologioStateService.SelectedErgazomenosId}";
            await ParousiologioStateService.MisthodosiaSignalrService
                .JoinGroupAsync($"pub_parousiologio_antlisi_olon_{ParousiologioStateService.ParousiologioId}_{ParousiologioStateService.SelectedErgazomenosId}");

            ParousiologioStateService.MisthodosiaSignalrService.OnAntlisiOlonTonDedomenonParousiologiouProgressed += AntlisiOlonTonDedomenonParousiologiouErgazomenouProgressed;

            await ParousiologioStateService.MisthodosiaSignalrService
                .JoinGroupAsync($"pub_parousiologio_antlisi_astheneias_{ParousiologioStateService.ParousiologioId}_{ParousiologioStateService.SelectedErgazomenosId}");

            // The four per-category events share this single handler, so their reports all land in
            // EnimerosiProgressDto.
            ParousiologioStateService.MisthodosiaSignalrService.OnAntlisiDedomenonAstheneiasParousiologiouProgressed += AntlisiDedomenonParousiologiouProgressed;

            await ParousiologioStateService.MisthodosiaSignalrService
                .JoinGroupAsync($"pub_parousiologio_antlisi_apergias_{ParousiologioStateService.ParousiologioId}_{ParousiologioStateService.SelectedErgazomenosId}");

            ParousiologioStateService.MisthodosiaSignalrService.OnAntlisiDedomenonApergionParousiologiouProgressed += AntlisiDedomenonParousiologiouProgressed;

            await ParousiologioStateService.MisthodosiaSignalrService
                .JoinGroupAsync($"pub_parousiologio_antlisi_apousias_{ParousiologioStateService.ParousiologioId}_{ParousiologioStateService.SelectedErgazomenosId}");

            ParousiologioStateService.MisthodosiaSignalrService.OnAntlisiDedomenonApousionParousiologiouProgressed += AntlisiDedomenonParousiologiouProgressed;

            await ParousiologioStateService.MisthodosiaSignalrService
                .JoinGroupAsync($"pub_parousiologio_antlisi_yperorion_{ParousiologioStateService.ParousiologioId}_{ParousiologioStateService.SelectedErgazomenosId}");

            ParousiologioStateService.MisthodosiaSignalrService.OnAntlisiDedomenonYperorionParousiologiouProgressed += AntlisiDedomenonParousiologiouProgressed;
        }
        /// <summary>
        /// Group names here are built from the state service's current sheet and employee ids at
        /// the moment of disposal; the handler removals mirror registerToSignalR.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            await ParousiologioStateService.MisthodosiaSignalrService.LeaveGroupAsync($"pub_parousiologio_antlisi_olon_{ParousiologioStateService.ParousiologioId}_{ParousiologioStateService.SelectedErgazomenosId}");
            ParousiologioStateService.MisthodosiaSignalrService.OnAntlisiOlonTonDedomenonParousiologiouProgressed -= AntlisiOlonTonDedomenonParousiologiouErgazomenouProgressed;

            await ParousiologioStateService.MisthodosiaSignalrService.LeaveGroupAsync($"pub_parousiologio_antlisi_astheneias_{ParousiologioStateService.ParousiologioId}_{ParousiologioStateService.SelectedErgazomenosId}");
            ParousiologioStateService.MisthodosiaSignalrService.OnAntlisiDedomenonAstheneiasParousiologiouProgressed -= AntlisiDedomenonParousiologiouProgressed;

            await ParousiologioStateService.MisthodosiaSignalrService.LeaveGroupAsync($"pub_parousiologio_antlisi_apergias_{ParousiologioStateService.ParousiologioId}_{ParousiologioStateService.SelectedErgazomenosId}");
            ParousiologioStateService.MisthodosiaSignalrService.OnAntlisiDedomenonApergionParousiologiouProgressed -= AntlisiDedomenonParousiologiouProgressed;

            await ParousiologioStateService.MisthodosiaSignalrService.LeaveGroupAsync($"pub_parousiologio_antlisi_apousias_{ParousiologioStateService.ParousiologioId}_{ParousiologioStateService.SelectedErgazomenosId}");
            ParousiologioStateService.MisthodosiaSignalrService.OnAntlisiDedomenonApousionParousiologiouProgressed -= AntlisiDedomenonParousiologiouProgressed;

            await ParousiologioStateService.MisthodosiaSignalrService.LeaveGroupAsync($"pub_parousiologio_antlisi_yperorion_{ParousiologioStateService.ParousiologioId}_{ParousiologioStateService.SelectedErgazomenosId}");
            ParousiologioStateService.MisthodosiaSignalrService.OnAntlisiDedomenonYperorionParousiologiouProgressed -= AntlisiDedomenonParousiologiouProgressed;
        }
        #endregion

        #region Rendering

        /// <summary>
        /// Builds the markup by hand. Literal sequence numbers let Blazor's diff match nodes
        /// between renders, and the helper methods open regions so their own numbering can restart
        /// at zero.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Model == null) return;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row form-group");

            // First column of the row: the surname, plus a link that opens the employee's page in
            // a new tab using the employee id.
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-md");
            builder.AddMarkupContent(4, "<label>Επώνυμο</label>");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "input-group mb-0");
            builder.OpenElement(7, "input");
            builder.AddAttribute(8, "class", "form-control");
            builder.AddAttribute(9, "type", "text");
            // An attribute added with only a name renders as a boolean attribute, so the input is
            // disabled.
            builder.AddAttribute(10, "disabled");
            builder.AddAttribute(11, "value", Model.Ergazomenos.Eponimo);
            builder.CloseElement();
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "input-group-append");
            builder.OpenElement(14, "a");
            builder.AddAttribute(15, "class", "btn btn-primary btn-sm mb-0");
            builder.AddAttribute(16, "href", $"/m/Ergazomenos/{Model.Ergazomenos.ErgazomenosId}");
            builder.AddAttribute(17, "target", "_blank");
            builder.AddMarkupContent(18, "<i class=\"fas fa-user-edit\"></i>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Each helper call takes its own region sequence (19 to 22), which keeps these columns
            // distinct in the diff even though their inner numbers repeat.
            AddDisabledInput(builder, 19, "Όνομα", Model.Ergazomenos.Onoma);
            AddDisabledInput(builder, 20, "Όνομα Πατρός", Model.Ergazomenos.OnomaPatros);
            AddDisabledInput(builder, 21, "ΑΦΜ", Model.Ergazomenos.Afm);
            AddDisabledInput(builder, 22, "Είδος Σύμβασης", Model.Ergazomenos.EidosSymvasisPerigrafi);
            builder.CloseElement();

            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "row form-group");
            AddDisabledInput(builder, 25, "Τοποθέτηση", Model.Ergazomenos.TopothetiseisPerigrafi);
            AddDisabledInput(builder, 26, "Τύπος Θέσης", Model.Ergazomenos.TyposThesisPerigrafi);
            AddDisabledInput(builder, 27, "Ωράριο", Model.Ergazomenos.OrarioPerigrafi);
            AddDisabledInput(builder, 28, "Είδος Ωραρίου", Model.Ergazomenos.EidosOrariouDescription);
            // The combined flags value DedomenaPouYparxounSynolika is turned into display text
            // through EnumHelper for the ParousiologioEidosDedomenon enum.
            AddDisabledInput(builder, 29, "Δεδομένα που Υπάρχουν", EnumHelper.GetFlagDescription<ParousiologioEidosDedomenon>(Model.DedomenaPouYparxounSynolika));
            builder.CloseElement();

            // The null checks decide whether a bar is shown, and they also keep the percentage
            // properties from dereferencing a null DTO.
            if (EnimerosiProgressDto != null)
            {
                AddProgressBar(builder, 30, EnimerosiProgressDto, ProgressBarValue,
                    "Άντληση Δεδομένων Εργαζομένου",
                    "Σφάλμα κατά την Άντληση Εργαζομένων, ");
            }

            if (AntlisiOlonEnimerosiProgressDto != null)
            {
                AddProgressBar(builder, 31, AntlisiOlonEnimerosiProgressDto, AntlisiOlonProgressBarValue,
                    "Άντληση όλων των Δεδομένων Εργαζομένου",
                    "Σφάλμα κατά την Άντληση όλων των Δεδομένων Εργαζομένου, ");
            }

            // The first tab holds the attendance entries; the other four show their list's item
            // count as a badge in the tab header.
            builder.OpenComponent<TelerikTabStrip>(32);
            builder.AddAttribute(33, "Class", "mt-2");
            // The ChildContent fragment receives its own builder, so its sequence numbers start
            // again from zero.
            builder.AddAttribute(34, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<TabStripTab>(0);
                tabs.AddAttribute(1, "Title", "Παρουσιολόγιο Εργαζομένου");
                tabs.AddAttribute(2, "ChildContent", (RenderFragment)BuildParousiologioTab);
                tabs.CloseComponent();

                AddCountedTab(tabs, 3, "Δεδουλευμένα", Model.Dedoulevmena.Count, content =>
                {
                    content.OpenComponent<DedoulevmenaParousiologiou>(0);
                    content.AddAttribute(1, "Model", Model.Dedoulevmena);
                    content.CloseComponent();
                });

                AddCountedTab(tabs, 4, "Αναρρωτικές Άδειες", Model.AnarotikesAdeies.Count, content =>
                {
                    content.OpenComponent<AnarotikesAdeiesParousiologiou>(0);
                    content.AddAttribute(1, "Model", Model.AnarotikesAdeies);
                    content.CloseComponent();
                });

                AddCountedTab(tabs, 5, "Μισθοδοσίες που χρησιμοποιείται", Model.YpologismoiMisthodosiasPouXrisimopoieitai.Count, content =>
                {
                    content.OpenComponent<YpologismoiMisthodosiasParousiologiou>(0);
                    content.AddAttribute(1, "Model", Model.YpologismoiMisthodosiasPouXrisimopoieitai);
                    content.CloseComponent();
                });

                // The retroactive-payments list reuses the payroll-calculations component, with a
                // different list passed as Model.
                AddCountedTab(tabs, 6, "Αναδρομικά που χρησιμοποιείται", Model.AnadromikaPouXrisimopoieitai.Count, content =>
                {
                    content.OpenComponent<YpologismoiMisthodosiasParousiologiou>(0);
                    content.AddAttribute(1, "Model", Model.AnadromikaPouXrisimopoieitai);
                    content.CloseComponent();
                });
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// The review button appears when every entry that has no
        /// AnatheorisiParousiologiouErgazomenosId is used in payroll calculations and cannot be
        /// unlocked. Since All returns true for an empty sequence, the button also appears when no
        /// such entry exists, including when the list is empty.
        /// </summary>
        private void BuildParousiologioTab(RenderTreeBuilder builder)
        {
            bool mporeiNaAnatheorithei = Model.KatastasisParousiologiou
                .Where(x => !x.AnatheorisiParousiologiouErgazomenosId.HasValue)
                .All(kpe => kpe.XrisimopoieitaiSeYpologismousMisthodosias && !kpe.MporeiNaKseklidothei);

            if (mporeiNaAnatheorithei)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "col-12 d-flex flex-wrap align-items-center justify-content-center mt-2");
                builder.OpenElement(2, "button");
                builder.AddAttribute(3, "class", "btn btn-primary m-0 mr-1 px-3");
                builder.AddAttribute(4, "type", "button");
                builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAnatheorisiClicked));
                builder.AddMarkupContent(6, "<i class=\"fa-solid fa-arrow-rotate-left\"></i> ΑΝΑΘΕΩΡΗΣΗ");
                builder.CloseElement();
                builder.CloseElement();
            }

            // One collapse panel is rendered per entry. The same sequence numbers, 7 to 12, repeat
            // on each pass, so panels are matched by position between renders.
            foreach (var item in Model.KatastasisParousiologiou)
            {
                // True when some other entry is used in payroll. With entries 5 (used) and 6 (not
                // used), entry 6 gets true and entry 5 gets false.
                bool xrisimopoiountaiProigoumenaSeMisthodosia = Model.KatastasisParousiologiou
                    .Any(kpe => kpe.XrisimopoieitaiSeYpologismousMisthodosias && kpe.Id != item.Id);

                // Only the entry with the earliest CreationTime counts as the original; every
                // other entry is labelled a revision. The null-conditional guards MinBy's result,
                // although the list is never empty inside this loop.
                bool einaiAnatheorisi = Model.KatastasisParousiologiou.MinBy(x => x.CreationTime)?.Id != item.Id;

                // The title is built in parts: a lock icon if a confirmation date exists, then "#"
                // and the id, then the revision suffix, then the confirmation date formatted as
                // day/month/year hours:minutes.
                string title = item.ImerominiaVevaiosis.HasValue ? "<i class='fa-solid fa-lock'></i> " : "";
                title += $"Δεδομένα Παρουσιολογίου #{item.Id}";
                title += einaiAnatheorisi ? " - Αναθεώρηση" : "";
                title += item.ImerominiaVevaiosis.HasValue ? $" - Ημ. Βεβαίωσης {item.ImerominiaVevaiosis:dd/MM/yyyy HH:mm}" : "";

                builder.OpenComponent<CollapsePanel>(7);
                builder.AddAttribute(8, "Title", title);
                builder.AddAttribute(9, "Class", "col-12 form-group mb-2");
                builder.AddAttribute(10, "TitleClass", "mb-1 border-bottom font-weight-bold");
                builder.AddAttribute(11, "OpenOnInitialize", true);
                builder.AddAttribute(12, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<ParousiologioErgazomenosDetail>(0);
                    panel.AddAttribute(1, "Model", item);
                    panel.AddAttribute(2, "XrisimopoiountaiProigoumenaSeMisthodosia", xrisimopoiountaiProigoumenaSeMisthodosia);
                    panel.AddAttribute(3, "ParousiologioStateService", ParousiologioStateService);
                    // Wraps the parent's callback so a bool raised by a child panel is forwarded
                    // upward unchanged.
                    panel.AddAttribute(4, "OnModelStateChanged", EventCallback.Factory.Create<bool>(this, x => OnModelStateChanged.InvokeAsync(x)));
                    panel.CloseComponent();
                }));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Wrapped in a region so its inner sequence numbers 0 to 8 can be reused for every call;
        /// the caller only supplies the region's outer sequence.
        /// </summary>
        private static void AddDisabledInput(RenderTreeBuilder builder, int sequence, string label, object value)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md");
            builder.OpenElement(2, "label");
            builder.AddContent(3, label);
            builder.CloseElement();
            builder.OpenElement(4, "input");
            builder.AddAttribute(5, "class", "form-control");
            builder.AddAttribute(6, "type", "text");
            builder.AddAttribute(7, "disabled");
            builder.AddAttribute(8, "value", value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// HasError becomes true only when some error is a stopping error, but the error template
        /// lists every error, each preceded by errorPrefix. The percentage is passed in by the
        /// caller rather than computed here.
        /// </summary>
        private static void AddProgressBar(RenderTreeBuilder builder, int sequence, GenericProgressDto progress, int value, string header, string errorPrefix)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "m-2");
            builder.OpenComponent<TaldevelProgressBar>(2);
            builder.AddAttribute(3, "Value", value);
            builder.AddAttribute(4, "HasFinished", progress.Finished);
            builder.AddAttribute(5, "HasError", progress.Errors.Any(e => e.IsStoppingError));
            builder.AddAttribute(6, "HeaderTemplate", (RenderFragment)(headerBuilder => headerBuilder.AddContent(0, header)));
            builder.AddAttribute(7, "InfoTemplate", (RenderFragment)(infoBuilder => infoBuilder.AddContent(0, progress.InfoMessage)));
            builder.AddAttribute(8, "ErrorTemplate", (RenderFragment)(errorBuilder =>
            {
                foreach (var error in progress.Errors)
                {
                    errorBuilder.OpenElement(0, "p");
                    errorBuilder.AddContent(1, errorPrefix);
                    errorBuilder.AddContent(2, error.ErrorMessage);
                    errorBuilder.CloseElement();
                }
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders a tab whose header shows the title followed by a badge with the count. The count
        /// is captured at render time, so the badge updates whenever the parent re-renders with new
        /// lists.
        /// </summary>
        private static void AddCountedTab(RenderTreeBuilder builder, int sequence, string title, int count, RenderFragment content)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TabStripTab>(0);
            builder.AddAttribute(1, "HeaderTemplate", (RenderFragment)(header =>
            {
                header.OpenElement(0, "div");
                header.AddAttribute(1, "class", "pr-1");
                header.AddContent(2, title + " ");
                header.OpenElement(3, "sup");
                header.AddAttribute(4, "class", "items-count-circle bg-success");
                header.OpenElement(5, "b");
                header.AddContent(6, count);
                header.CloseElement();
                header.CloseElement();
                header.CloseElement();
            }));
            builder.AddAttribute(2, "Content", content);
            builder.CloseComponent();
            builder.CloseRegion();
        }
        #endregion
    }
}
