/*
 * Renders the retroactive-pay totals of one selected employee as a hand-built Blazor render tree:
 * a strip of four currency totals, a table of pay-item rows and up to two buttons and two modals.
 * Data flows from the HTTP service reached through AnadromikaStateService into Model, whose setter
 * wraps each DTO in a view model that holds per-row edit state. Handlers for filter changes,
 * recalculation, inline amount edits, deletion and insertion all call the service and then either
 * write results back into a row or replace Model with a fresh list. The totals are computed on
 * each read from the current row DTOs, so every change shows up on the next render. SelectedTypos
 * must be set before Model is assigned, because the setter reads it.
 */
using System.Globalization;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.Extensions;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika
{
    /// <summary>
    /// Blazor component written in C# rather than markup; every element is emitted in
    /// BuildRenderTree and its helpers, using fixed sequence numbers.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    public class AnadromikaSynolaErgazomenouList : ComponentBase
    {
        /// <summary>
        /// Supplies the selected retroactive record, the employee id, the type filter and the HTTP
        /// service. The Model setter and the render code dereference it without null checks, so it
        /// must be set before the component initialises.
        /// </summary>
        [Parameter] public Services.StateServices.AnadromikaStateService AnadromikaStateService { get; set; } = null!;

        /// <summary>
        /// Raw DTO list from the service; stays null until the first load completes, which
        /// BuildRenderTree checks before drawing rows.
        /// </summary>
        private List<AnadromikoErgazomenosStoicheioSynoloDetailDto> _model = null!;

        /// <summary>
        /// Assigning Model always rebuilds ViewModels, so any reload discards each row's unsaved
        /// edit state and its saved original amount.
        /// </summary>
        public List<AnadromikoErgazomenosStoicheioSynoloDetailDto> Model
        {
            get => _model;
            set
            {
                _model = value;
                // ArchikoPoso snapshots Poso so that cancel can restore it. Rows start in edit
                // mode when the filter is the pay-item type or the record is manual, and this is
                // evaluated only at assignment time, using whatever SelectedTypos holds at that
                // moment.
                ViewModels = value.Select(m => new AnadromikoErgazomenosStoicheioSynoloViewModel
                {
                    Synolo = m,
                    ArchikoPoso = m.Poso,
                    IsEditModePoso = SelectedTypos == TyposAnadromikon.EidosMisthodosiasStoicheiaSynolo || AnadromikaStateService.Anadromiko.ChirokinitoAnadromiko
                }).ToList();
            }
        }

        /// <summary>
        /// Starts as an empty list, so the totals and the row loop have something to read before
        /// the first response arrives.
        /// </summary>
        public List<AnadromikoErgazomenosStoicheioSynoloViewModel> ViewModels { get; set; } = [];
        /// <summary>
        /// Sums Poso over earnings rows only. Sum over an empty set gives 0, so the result is null
        /// only if ViewModels itself is null. Because it reads the live DTOs, amounts typed into a
        /// textbox are reflected before they are saved.
        /// </summary>
        public decimal? Apodoxes => ViewModels?.Where(s => s.Synolo.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Apodochi).Sum(s => s.Synolo.Poso);
        public decimal? ErgodotikesEisfores => ViewModels?.Where(s => s.Synolo.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Ergodotiki).Sum(s => s.Synolo.Poso);
        /// <summary>
        /// Deductions combine three group types (insurance, tax and other). Example: rows of 100,
        /// 50 and 20 across those groups give 170.
        /// </summary>
        public decimal? Kratiseis => ViewModels?.Where(s => s.Synolo.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.KratisiAsfalistikoLogariasmo ||
            s.Synolo.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.KratisiPhorologiki ||
            s.Synolo.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.KratisiAllo).Sum(s => s.Synolo.Poso);

        /// <summary>
        /// Adds all three group totals; the strip rendered below does not use it and shows earnings
        /// minus deductions instead.
        /// </summary>
        public decimal? Synolo => Apodoxes + ErgodotikesEisfores + Kratiseis;

        /// <summary>
        /// The current type filter. It decides which rows are editable, whether the delete column
        /// appears and which rows start in edit mode.
        /// </summary>
        public TyposAnadromikon SelectedTypos { get; set; }
        /// <summary>
        /// The request is reused across reloads, so the employee id set at init persists when only
        /// the filter changes.
        /// </summary>
        public AnadromikaRequestDto requestSynola { get; set; } = new AnadromikaRequestDto();
        public bool IsAddStoicheiaOpen { get; set; } = false;
        public bool IsModalInfoOpen { get; set; } = false;

        /// <summary>
        /// Copies the filter from the shared state before building the request and assigning Model;
        /// the Model setter depends on this order.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            SelectedTypos = AnadromikaStateService.TyposAnadromikouFilter;

            // With no employee selected, 0 is sent as the id.
            requestSynola.AnadromikoErgazomenosId = AnadromikaStateService.SelectedAnadromikoErgazomenosId.GetValueOrDefault();
            requestSynola.TyposAnadromikonFilter = SelectedTypos;
            Model = await AnadromikaStateService.AnadromikaHttpService.GetSynola(requestSynola);
        }

        /// <summary>
        /// Receives the filter as an int from the caller and casts it to the enum without a range
        /// check. The reload that follows resets all row edit states.
        /// </summary>
        public async Task OnTyposFilterChanged(int selectedTypos)
        {
            SelectedTypos = (TyposAnadromikon)selectedTypos;
            requestSynola.TyposAnadromikonFilter = SelectedTypos;

            Model = await AnadromikaStateService.AnadromikaHttpService.GetSynola(requestSynola);

            StateHasChanged();
        }

        /// <summary>
        /// Runs the server-side deduction calculation only when an employee is selected. It reloads
        /// the totals in either case so the table reflects any amounts the server recalculated.
        /// </summary>
        private async Task OnYpologismosKratiseonClicked()
        {
            if (AnadromikaStateService.SelectedAnadromikoErgazomenosId.HasValue)
            {
                await AnadromikaStateService.AnadromikaHttpService.YpologismosKratiseonChirokinitouAnadromikou(AnadromikaStateService.SelectedAnadromikoErgazomenosId.Value);
            }
            Model = await AnadromikaStateService.AnadromikaHttpService.GetSynola(requestSynola);

            StateHasChanged();
        }

        /// <summary>
        /// Double-clicking an amount cell switches the whole row, both amount cells, into textbox
        /// mode.
        /// </summary>
        private void OnPosoDbClicked(AnadromikoErgazomenosStoicheioSynoloViewModel stoicheio)
        {
            stoicheio.IsEditModePoso = true;

            StateHasChanged();
        }

        /// <summary>
        /// Sends the row's DTO, including any typed amount, and trusts the returned value as
        /// authoritative.
        /// </summary>
        private async Task OnSavePosoClicked(AnadromikoErgazomenosStoicheioSynoloViewModel stoicheio)
        {
           decimal saved = await AnadromikaStateService.AnadromikaHttpService.UpdatePosaToSynolo(stoicheio.Synolo);

            // Updating ArchikoPoso as well makes a later cancel fall back to the newly saved
            // amount rather than the one loaded at first.
            stoicheio.Synolo.Poso = saved;
            stoicheio.ArchikoPoso = saved;
            stoicheio.IsEditModePoso = false;

            StateHasChanged();
        }

        /// <summary>
        /// Saves only the calculation amount. Poso and ArchikoPoso are left untouched, and the row
        /// leaves edit mode.
        /// </summary>
        private async Task OnSavePosoYpologismouClicked(AnadromikoErgazomenosStoicheioSynoloViewModel stoicheio)
        {
            decimal saved = await AnadromikaStateService.AnadromikaHttpService.UpdatePosaYpologismouToSynolo(stoicheio.Synolo);

            stoicheio.Synolo.PosoYpologismou = saved;
            stoicheio.IsEditModePoso = false;

            StateHasChanged();
        }

        /// <summary>
        /// Cancel reverts Poso from the snapshot. PosoYpologismou has no snapshot, so any edit made
        /// to it stays in the DTO.
        /// </summary>
        private void OnClosePosoClicked(AnadromikoErgazomenosStoicheioSynoloViewModel stoicheio)
        {
            stoicheio.Synolo.Poso = stoicheio.ArchikoPoso;
            stoicheio.IsEditModePoso = false;

            StateHasChanged();
        }

        /// <summary>
        /// The service returns the refreshed list. A null result keeps the current rows, and the
        /// EventCallback bound to this component triggers the re-render.
        /// </summary>
        private async Task OnDeleteSynoloClicked(int anadromikoErgazomenosSynoloId)
        {
            var result = await AnadromikaStateService.AnadromikaHttpService.DeleteAnadromikoErgazomenosSynoloById(anadromikoErgazomenosSynoloId);

            if (result is not null)
            {
                Model = result;
            }
        }

        /// <summary>
        /// Callback from the selection list in the add modal. Each chosen item becomes a manually
        /// added pay-item total for the selected employee.
        /// </summary>
        public async Task InsertSelectedStoicheia(List<EidosSymvasisStoicheioMisthodosiasListDto> lstSelected)
        {
            var insert = new List<AnadromikoErgazomenosStoicheioSynoloDto>();

            foreach (var stoicheioSelected in lstSelected)
            {
                // Without a selected employee no DTOs are built, and the empty list is still sent
                // to CreateSynola.
                if (AnadromikaStateService.SelectedAnadromikoErgazomenosId.HasValue)
                {
                    insert.Add(new AnadromikoErgazomenosStoicheioSynoloDto()
                    {
                        TyposAnadromikon = TyposAnadromikon.EidosMisthodosiasStoicheiaSynolo,
                        AnadromikoErgazomenosId = AnadromikaStateService.SelectedAnadromikoErgazomenosId.Value,
                        EinaiApoYpologismo = false,
                        EidosSymvasisStoicheioMisthodosiasId = stoicheioSelected.Id
                    });
                }
            }

            // A null response leaves the existing rows in place, but the component still
            // re-renders.
            var model = await AnadromikaStateService.AnadromikaHttpService.CreateSynola(insert);

            if (model is not null)
            {
                Model = model;
            }

            StateHasChanged();            
        }

        /// <summary>
        /// Sequence numbers are literal constants so the renderer can diff by source position. The
        /// helpers open regions, which gives each call its own sequence space starting at 0, and
        /// that lets RenderRow reuse 17 for every row.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Greek culture makes the "C" format render amounts as euros with Greek separators. A
            // null decimal? formats as an empty string.
            var culture = CultureInfo.GetCultureInfo("el-GR");

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row form-group py-2");
            RenderPosoField(builder, 2, "col-md-3 mb-1", "Αποδοχές", Apodoxes, culture);
            RenderPosoField(builder, 3, "col-md-3 mb-1", "Εργ. Εισφορές", ErgodotikesEisfores, culture);
            RenderPosoField(builder, 4, "col-md-3 mb-1", "Κρατήσεις", Kratiseis, culture);
            // The payable figure is earnings minus deductions, so deductions are treated as
            // positive amounts. Example: 1,000 earnings and 250 deductions show 750; if either
            // side is null the result is null and shows blank.
            RenderPosoField(builder, 5, "col-md-3", "Πληρωτέο", Apodoxes - Kratiseis, culture);
            builder.CloseElement();

            // The add button depends on the record's own type, while the delete column below
            // depends on the selected filter.
            if (AnadromikaStateService.Anadromiko.Typos == TyposAnadromikon.EidosMisthodosiasStoicheiaSynolo)
            {
                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", "d-flex justify-content-end align-items-center w-100 mb-1");
                builder.OpenElement(8, "button");
                builder.AddAttribute(9, "type", "button");
                builder.AddAttribute(10, "class", "btn-sm btn btn-primary m-0");
                // Only opens the modal. RenderModals passes the flag as IsOpen and resets it when
                // the modal closes.
                builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsAddStoicheiaOpen = true; }));
                builder.AddMarkupContent(12, "<i class=\"fas fa-plus\"></i> Προσθήκη Στοιχείων");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(13, "table");
            builder.AddAttribute(14, "class", "table table-bordered border-0");
            RenderTableHeader(builder, 15);

            builder.OpenElement(16, "tbody");
            // Nothing is drawn in the body until the first load completes. An empty result shows a
            // single message row.
            if (Model != null)
            {
                foreach (var stoicheio in ViewModels)
                {
                    RenderRow(builder, 17, stoicheio, culture);
                }

                if (ViewModels.Count == 0)
                {
                    builder.AddMarkupContent(18, "<tr><td colspan=\"7\" class=\"text-center\">Δεν βρέθηκαν στοιχεία.</td></tr>");
                }
            }
            builder.CloseElement();
            builder.CloseElement();

            // Recalculating deductions is offered only for manual retroactive records, the same
            // flag that gates inline editing.
            if (AnadromikaStateService.Anadromiko.ChirokinitoAnadromiko)
            {
                builder.OpenElement(19, "div");
                builder.AddAttribute(20, "class", "d-flex justify-content-center");
                builder.OpenElement(21, "button");
                builder.AddAttribute(22, "type", "button");
                builder.AddAttribute(23, "class", "btn btn-primary m-0 ml-1");
                builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnYpologismosKratiseonClicked));
                builder.AddContent(25, "Υπολογισμός Κρατήσεων");
                builder.CloseElement();
                builder.CloseElement();
            }

            RenderModals(builder, 26);
        }

        /// <summary>
        /// One labelled, read-only currency box of the totals strip, wrapped in its own region so
        /// the caller passes a single sequence number.
        /// </summary>
        private static void RenderPosoField(RenderTreeBuilder builder, int sequence, string cssClass, string label, decimal? poso, CultureInfo culture)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cssClass);
            builder.OpenElement(2, "label");
            builder.AddContent(3, label);
            builder.CloseElement();
            builder.OpenElement(4, "span");
            builder.AddAttribute(5, "class", "form-control text-right");
            builder.AddContent(6, string.Format(culture, "{0:C}", poso));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The trailing empty header cell appears under the same condition as the delete cell in
        /// RenderRow; both conditions must stay in sync, or the columns will misalign.
        /// </summary>
        private void RenderTableHeader(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "thead");
            builder.OpenElement(1, "tr");
            builder.AddMarkupContent(2, "<th scope=\"col\" style=\"width: 500px;\" class=\"text-center\">Τύπος Αναδρομικού</th>");
            builder.AddMarkupContent(3, "<th scope=\"col\" class=\"text-center\">Τύπος</th>");
            builder.AddMarkupContent(4, "<th scope=\"col\" class=\"text-center\">Κωδικός</th>");
            builder.AddMarkupContent(5, "<th scope=\"col\" class=\"text-center\">ΑΑ</th>");
            builder.AddMarkupContent(6, "<th scope=\"col\" class=\"text-center\">Συντομογραφία</th>");
            builder.AddMarkupContent(7, "<th scope=\"col\" class=\"text-center\">Τύπος Υπολογισμού</th>");
            builder.OpenElement(8, "th");
            builder.AddAttribute(9, "scope", "col");
            builder.AddAttribute(10, "class", "text-center");
            builder.AddAttribute(11, "style", "width:200px");
            builder.AddContent(12, "Ποσό Υπολογισμού ");
            builder.OpenElement(13, "i");
            builder.AddAttribute(14, "class", "far fa-question-circle text-info");
            builder.AddAttribute(15, "style", "cursor: pointer;");
            // The question-mark icon opens the info modal that explains the calculation amount.
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsModalInfoOpen = true; }));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(17, "<th scope=\"col\" class=\"text-center\" style=\"width:200px\">Ποσό</th>");
            if (SelectedTypos == TyposAnadromikon.EidosMisthodosiasStoicheiaSynolo)
            {
                builder.AddMarkupContent(18, "<th scope=\"col\" class=\"text-center\" style=\"width:80px\"></th>");
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Editing requires a manual record. Under the monthly-payroll totals filter only earnings
        /// rows qualify; under the leave-allowance, Christmas, Easter and pay-item filters every
        /// row does.
        /// </summary>
        private bool IsPosoEditable(AnadromikoErgazomenosStoicheioSynoloViewModel stoicheio)
        {
            if (!AnadromikaStateService.Anadromiko.ChirokinitoAnadromiko)
            {
                return false;
            }

            return (stoicheio.Synolo.TyposOmadasStoicheiouMisthodosias == TyposOmadasStoicheiouMisthodosias.Apodochi && SelectedTypos == TyposAnadromikon.ErgazomenouMisthodosiaSynolo)
                || SelectedTypos == TyposAnadromikon.ErgazomenouEpidomaAdeiasSynolo
                || SelectedTypos == TyposAnadromikon.ErgazomenouDoroChristougennonSynolo
                || SelectedTypos == TyposAnadromikon.ErgazomenouDoroPaschaSynolo
                || SelectedTypos == TyposAnadromikon.EidosMisthodosiasStoicheiaSynolo;
        }

        private void RenderRow(RenderTreeBuilder builder, int sequence, AnadromikoErgazomenosStoicheioSynoloViewModel stoicheio, CultureInfo culture)
        {
            // The group type is nullable; without it the style becomes "background-color: " with
            // no value, and the row keeps its default background.
            var omada = stoicheio.Synolo.TyposOmadasStoicheiouMisthodosias;

            builder.OpenRegion(sequence);
            builder.OpenElement(0, "tr");
            builder.AddAttribute(1, "style", "background-color: " + (omada.HasValue ? StoicheioMisthodosiasExtensions.GetBackgroundColorOmadas(omada.Value) : ""));
            RenderTextCell(builder, 2, EnumHelper.GetDescription(stoicheio.Synolo.TyposAnadromikon));
            RenderTextCell(builder, 3, stoicheio.Synolo.OmadasTyposPerigrafi);
            RenderTextCell(builder, 4, stoicheio.Synolo.CombinedOmadaKodikos);
            RenderTextCell(builder, 5, stoicheio.Synolo.CombinedStoicheioKodikos);
            RenderTextCell(builder, 6, stoicheio.Synolo.Syntomografia);
            RenderTextCell(builder, 7, stoicheio.Synolo.SynartisiTypouYpologismou);

            // Editable rows either show two textboxes, each with its own save button, or show
            // double-clickable text. Non-editable rows show plain formatted amounts.
            if (IsPosoEditable(stoicheio))
            {
                if (stoicheio.IsEditModePoso)
                {
                    builder.OpenElement(8, "td");
                    builder.AddAttribute(9, "class", "text-center");
                    builder.OpenElement(10, "div");
                    builder.AddAttribute(11, "class", "text-center d-flex align-items-center");
                    // The setter lambda writes the typed value straight into the DTO, so the
                    // calculation amount changes in memory before save is pressed.
                    RenderPosoTextBox(builder, 12, stoicheio.Synolo.PosoYpologismou, value => stoicheio.Synolo.PosoYpologismou = value, () => stoicheio.Synolo.PosoYpologismou);
                    builder.OpenElement(13, "button");
                    builder.AddAttribute(14, "type", "button");
                    builder.AddAttribute(15, "class", "btn-sm btn btn-primary m-0 ml-1");
                    builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnSavePosoYpologismouClicked(stoicheio)));
                    builder.AddMarkupContent(17, "<i class=\"far fa-save\"></i>");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();

                    builder.OpenElement(18, "td");
                    builder.AddAttribute(19, "class", "text-center");
                    builder.OpenElement(20, "div");
                    builder.AddAttribute(21, "class", "text-center d-flex align-items-center");
                    // Only the amount cell has a cancel button, and cancel restores just this
                    // field.
                    RenderPosoTextBox(builder, 22, stoicheio.Synolo.Poso, value => stoicheio.Synolo.Poso = value, () => stoicheio.Synolo.Poso);
                    builder.OpenElement(23, "button");
                    builder.AddAttribute(24, "type", "button");
                    builder.AddAttribute(25, "class", "btn-sm btn btn-primary m-0 ml-1");
                    builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnSavePosoClicked(stoicheio)));
                    builder.AddMarkupContent(27, "<i class=\"far fa-save\"></i>");
                    builder.CloseElement();
                    builder.OpenElement(28, "button");
                    builder.AddAttribute(29, "type", "button");
                    builder.AddAttribute(30, "class", "btn-sm btn btn-danger m-0 ml-1");
                    builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { OnClosePosoClicked(stoicheio); }));
                    builder.AddMarkupContent(32, "<i class=\"fas fa-times\"></i>");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(33, "td");
                    builder.AddAttribute(34, "class", "text-center");
                    // Both display cells share the same double-click handler, so either one opens
                    // editing for the row.
                    builder.AddAttribute(35, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { OnPosoDbClicked(stoicheio); }));
                    builder.AddContent(36, string.Format(culture, "{0:C}", stoicheio.Synolo.PosoYpologismou));
                    builder.CloseElement();

                    builder.OpenElement(37, "td");
                    builder.AddAttribute(38, "class", "text-center");
                    builder.AddAttribute(39, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { OnPosoDbClicked(stoicheio); }));
                    builder.AddContent(40, string.Format(culture, "{0:C}", stoicheio.Synolo.Poso));
                    builder.CloseElement();
                }
            }
            else
            {
                RenderTextCell(builder, 41, string.Format(culture, "{0:C}", stoicheio.Synolo.PosoYpologismou));
                RenderTextCell(builder, 42, string.Format(culture, "{0:C}", stoicheio.Synolo.Poso));
            }

            // Delete is offered only under the pay-item filter. It removes the row by its Synolo
            // id.
            if (SelectedTypos == TyposAnadromikon.EidosMisthodosiasStoicheiaSynolo)
            {
                builder.OpenElement(43, "td");
                builder.AddAttribute(44, "class", "text-center");
                builder.OpenElement(45, "button");
                builder.AddAttribute(46, "type", "button");
                builder.AddAttribute(47, "class", "btn-sm btn btn-danger m-0 ml-1");
                builder.AddAttribute(48, "title", "Διαγραφή Στοιχείου");
                builder.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnDeleteSynoloClicked(stoicheio.Synolo.Id)));
                builder.AddMarkupContent(50, "<i class=\"fas fa-times\"></i>");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Takes object? so both strings and pre-formatted amounts fit. Each call is its own region
        /// so callers can pass consecutive sequence numbers.
        /// </summary>
        private static void RenderTextCell(RenderTreeBuilder builder, int sequence, object? content)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "td");
            builder.AddAttribute(1, "class", "text-center");
            builder.AddContent(2, content);
            builder.CloseElement();
            builder.CloseRegion();
        }

        private void RenderPosoTextBox(RenderTreeBuilder builder, int sequence, decimal value, Action<decimal> setValue, Expression<Func<decimal>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikNumericTextBox<decimal>>(0);
            builder.AddAttribute(1, "Format", "C");
            builder.AddAttribute(2, "Class", "w-100 mb-0");
            builder.AddAttribute(3, "Value", value);
            builder.AddAttribute(4, "ValueChanged", EventCallback.Factory.Create<decimal>(this, setValue));
            builder.AddAttribute(5, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Both modals are always present in the tree. Their visibility follows the two boolean
        /// flags, which their ModalClosed callbacks reset.
        /// </summary>
        private void RenderModals(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);

            builder.OpenComponent<Modal>(0);
            builder.AddAttribute(1, "WindowSize", "lg");
            builder.AddAttribute(2, "Title", "Επιλογή στοιχείων μισθοδοσίας");
            builder.AddAttribute(3, "IsOpen", IsAddStoicheiaOpen);
            builder.AddAttribute(4, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsAddStoicheiaOpen = false; }));
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.OpenComponent<EidosSymvasisStoicheiaMisthodosiasList>(0);
                // Supplies the employee's contract type so the selection list offers items of that
                // contract, in select mode for the retroactive view.
                childBuilder.AddAttribute(1, "SelectedEidosSymvasisId", (int?)AnadromikaStateService.SelectedAnadromikoErgazomenos.EidosSymvasiId);
                childBuilder.AddAttribute(2, "Mode", ComponentListMode.Select);
                childBuilder.AddAttribute(3, "IsAnadromikoView", true);
                // The list reports the chosen items back through InsertSelectedStoicheia.
                childBuilder.AddAttribute(4, "AddSelectedStoicheiaToSymvasiClicked", EventCallback.Factory.Create<List<EidosSymvasisStoicheioMisthodosiasListDto>>(this, InsertSelectedStoicheia));
                childBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<Modal>(6);
            builder.AddAttribute(7, "WindowSize", "lg");
            builder.AddAttribute(8, "Title", "Ποσό Υπολογισμού");
            builder.AddAttribute(9, "IsOpen", IsModalInfoOpen);
            builder.AddAttribute(10, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsModalInfoOpen = false; }));
            builder.AddAttribute(11, "ChildContent", (RenderFragment)(childBuilder =>
            {
                // Static help text. It says the calculation amount feeds the earnings figure of
                // the insurance return, and that a zero value leads to a reverse calculation when
                // the retroactive amount is paid.
                childBuilder.AddMarkupContent(0, "<div class=\"card my-0\"><div class=\"card-body\"><p>"
                    + "Το πεδίο Ποσό Υπολογισμού χρησιμοποείται για τον υπολογισμό του πεδίου των αποδοχών στην ΑΠΔ. "
                    + "Σε περίπτωση που έχει τιμή μηδέν, κατά την πληρωμή του αναδρομικού, θα κάνουμε αντίστροφο υπολογισμό για να βρούμε "
                    + "το ποσό των αποδοχών για την ΑΠΔ."
                    + "</p></div></div>");
            }));
            // The second modal uses sequences 6 to 11 within the same region as the first modal.
            builder.CloseComponent();

            builder.CloseRegion();
        }
    }
}
