/*
 * Lets a user replace the leave type on many leave requests at once, in a routed Blazor page whose
 * render tree is built by hand. The user picks a date range and request statuses, selects
 * employees, and defines source-to-destination leave-type pairs. After a confirmation dialog, one
 * request is sent to the leave-request service and the per-item outcomes appear in a grid. Every
 * tab's callbacks write into the shared Request object. CurrentStepIndex decides the active tab,
 * and a non-null Results adds the results tab. OnInitializedAsync must run first: it fills the
 * status and leave-type lists and adds the first empty mapping row.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.MazikesEnergies
{
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiAntistoixisiEidonAdeiasAitiseon")]
    public class MazikiAntistoixisiEidonAdeiasAitiseon : ComponentBase
    {
        #region Injected Services

        /// <summary>
        /// Supplies the status enum's key/description pairs used by the status multiselect and the
        /// header summary.
        /// </summary>
        [Inject] private PairsProsopikoHttpService _pairsHttpService { get; set; }
        /// <summary>
        /// Loads the leave types that fill both mapping combo boxes.
        /// </summary>
        [Inject] private EidosAdeiasHttpService _eidosAdeiasHttpService { get; set; }
        /// <summary>
        /// Carries out the bulk remapping in OnExecuteClicked.
        /// </summary>
        [Inject] private AitisiAdeiasHttpService _aitisiAdeiasHttpService { get; set; }
       
        #endregion

        #region Fields
        /// <summary>
        /// Shared state edited by every tab. Antistoixiseis is dereferenced directly by
        /// OnAddClicked and IsRequestValidToSend, so the code relies on it being non-null from
        /// construction.
        /// </summary>
        public AntistoixisiEidonAdeiasAitiseonAdeionRequest Request { get; set; } = new();
        /// <summary>
        /// Every loaded leave type, active or not; it feeds the source combo, so inactive types can
        /// still be chosen as the type to replace.
        /// </summary>
        public List<EidosAdeiasDto> AllEidiAdeias { get; set; } = [];
        /// <summary>
        /// Only the active leave types; it feeds the destination combo, so a mapping can only
        /// target an active type.
        /// </summary>
        public List<EidosAdeiasDto> EnergaEidiAdeias { get; set; } = [];

        /// <summary>
        /// A single instance kept for the component's lifetime and handed to the employee list on
        /// each render.
        /// </summary>
        public SubsetRequest ErgazomenoiSubsetRequest { get; set; } = new();

        /// <summary>
        /// Index of the active tab: 0 parameters, 1 employees, 2 mappings, 3 results. Set by tab
        /// clicks, by employee selection (to 2) and by execution (to 3).
        /// </summary>
        public int CurrentStepIndex { get; set; } = 0;
        public bool IsConfirmationModalVisible { get; set; } = false;
        public bool IsExecuting { get; set; } = false;
        /// <summary>
        /// Stays null until the first execution. Its being non-null is what adds the fourth tab.
        /// </summary>
        public ObservableCollection<AntistoixisiEidonAdeiasAitiseonAdeionResponse>? Results { get; set; }
        /// <summary>
        /// Key is the KatastasiAitisis enum value and Value is its description. It stays null until
        /// OnInitializedAsync's first await completes.
        /// </summary>
        public List<Pair<int, string>>? KatastaseisPairs { get; set; }

        /// <summary>
        /// Decides whether the execute button or the hint text is shown. Both dates must be set and
        /// at least one mapping must exist, and no mapping may have the same source and destination
        /// id. Employees, statuses and the order of the two dates are not part of this check.
        /// </summary>
        private bool IsRequestValidToSend 
            => Request != null && Request.Apo.HasValue &&
            Request.Eos.HasValue && Request.Antistoixiseis.Any() && Request.Antistoixiseis.All(a => a.SourceEidosAdeiasId != a.DestEidosAdeiasId);

        /// <summary>
        /// Joins, with commas and in KatastaseisPairs order, the descriptions of the selected
        /// statuses. For example, selected keys {1,3} with pairs (1,"A"), (2,"B"), (3,"C") give
        /// "A,C". With no statuses selected or pairs not yet loaded, the sequence is empty and " -
        /// " is shown.
        /// </summary>
        private string SelectedKatastaseisPerigrafes =>
            (KatastaseisPairs?.Where(p => Request.KatastaseisAitiseon?.Contains(p.Key) ?? false)?.Select(k => k.Value)
                    ?? new List<string>())
                .Let(katasteseisPerigrafes => katasteseisPerigrafes.Any() ? string.Join(",", katasteseisPerigrafes) : " - ");
        #endregion

        #region Init
        /// <summary>
        /// Loads statuses first, then the leave types. If the response or its Data is null or
        /// empty, both leave-type lists stay empty and the combos show nothing. Finally it seeds
        /// one blank mapping row.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            KatastaseisPairs = await _pairsHttpService.GetEnumPairs(nameof(KatastasiAitisis));
            var all = await _eidosAdeiasHttpService.GetFullSubset(new SubsetRequest(999));
            if (all != null)
            {
                if (all.Data?.Any() == true)
                {
                    AllEidiAdeias = all.Data.ToList();
                    // Splits out the active types from the same response, so both lists share the
                    // same DTO instances.
                    EnergaEidiAdeias = all.Data.Where(d => d.EinaiEnergo == true).ToList();
                }
            }
            // Gives the mappings tab one editable row from the start. Without it, the table would
            // open empty until the plus button is pressed.
            OnAddClicked();
        }
        #endregion

        #region Events
        /// <summary>
        /// Receives the employee list's selection. Ids are deduplicated, and a null selection sets
        /// ErgazomenoiIds to null. Only a non-empty selection moves the user on to the mappings
        /// tab; otherwise the current tab stays.
        /// </summary>
        private void OnSelectedErgazomenoiChanged(List<ErgazomenosProsopikoListDto>? ergazomenoi)
        {
            Request.ErgazomenoiIds = ergazomenoi?.Select(c => c.Id).Distinct().ToList();
            if (Request.ErgazomenoiIds?.Any() == true)
            {
                CurrentStepIndex = 2;
            }
        }

        private void OnAddClicked()
        {
            // Appends a new blank row; its source and destination ids stay at whatever
            // AntistoixisiEidousAdeiasItem initialises until the combos change them.
            Request.Antistoixiseis.Add(new AntistoixisiEidousAdeiasItem());
        }
        private void OnDeleteClicked(AntistoixisiEidousAdeiasItem item)
        {
            // Removes the row by reference, using the item captured by that row's delete button.
            // Removing the last row makes IsRequestValidToSend false.
            Request.Antistoixiseis.Remove(item);
        }

        /// <summary>
        /// Runs when the confirmation dialog confirms. The dialog is closed and the loader is
        /// switched on before the await, so Blazor's render at the first await shows the loader
        /// during the call. A null service response becomes an empty collection, so the results tab
        /// still appears. Step 3 then selects that tab and hides the footer's button.
        /// </summary>
        private async Task OnExecuteClicked()
        {
            IsConfirmationModalVisible = false;
            IsExecuting = true;

            var results = await _aitisiAdeiasHttpService.AntistoixisiEidonAdeiasAitiseonAdeion(Request);

            Results = results != null ? new ObservableCollection<AntistoixisiEidonAdeiasAitiseonAdeionResponse>(results) : new();

            IsExecuting = false;
            CurrentStepIndex = 3;
		}


        #endregion

        #region Rendering
        /// <summary>
        /// Builds the card: a header with the summary, a body with the loader and tab strip, and a
        /// footer with the execute button or a hint. The confirmation dialog is rendered as a
        /// sibling after the card. Sequence numbers are fixed literals per call site, as Blazor's
        /// diffing expects.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card mt-0");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header gradient-header py-1 d-flex flex-row");
            builder.AddMarkupContent(4, "<h6 class=\"card-title py-1 my-auto mr-auto\">Αντιστοίχιση Ειδών Αδείας Αιτήσεων - Κατάσταση Ενέργειας</h6>");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "d-flex flex-column");
            // Each summary row gets its own sequence and is wrapped in a region by the helper, so
            // the helper's internal sequences 0–4 never clash between rows.
            RenderSummaryRow(builder, 7, "Από Διάστημα:", Request.Apo?.ToString("dd/MM/yyyy") ?? " - ");
            RenderSummaryRow(builder, 8, "Έως Διάστημα:", Request.Eos?.ToString("dd/MM/yyyy") ?? " - ");
            RenderSummaryRow(builder, 9, "Κατάσταση Αίτησης:", SelectedKatastaseisPerigrafes);
            // Passes a nullable count; when ErgazomenoiIds is null, the row's span renders no
            // text.
            RenderSummaryRow(builder, 10, "Επιλεγμένοι Εργαζόμενοι:", Request.ErgazomenoiIds?.Count);
            RenderSummaryRow(builder, 11, "Αντιστοιχίσεις:", Request.Antistoixiseis?.Count);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "card-body");
            builder.OpenComponent<EgLoader>(14);
            builder.AddAttribute(15, "IsLoading", IsExecuting);
            builder.CloseComponent();
            builder.OpenComponent<TelerikTabStrip>(16);
            builder.AddAttribute(17, "ActiveTabIndex", CurrentStepIndex);
            // Keeps CurrentStepIndex in step with tab clicks; otherwise the next render would push
            // the strip back to the programmatic index.
            builder.AddAttribute(18, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, index => { CurrentStepIndex = index; }));
            builder.AddAttribute(19, "ChildContent", (RenderFragment)RenderTabs);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "card-footer d-flex align-items-center justify-content-between");
            // At step 3 the footer stays empty, so a finished run cannot be executed again from
            // this screen.
            if (CurrentStepIndex != 3)
            {
                if (IsRequestValidToSend)
                {
                    builder.OpenElement(22, "button");
                    builder.AddAttribute(23, "class", "btn btn-primary");
                    builder.AddAttribute(24, "type", "button");
                    // This button only opens the dialog; the actual call happens through the
                    // dialog's OnConfirm.
                    builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsConfirmationModalVisible = true; }));
                    builder.AddMarkupContent(26, "<i class=\"fas fa-bolt\"></i> ΕΚΤΕΛΕΣΗ");
                    builder.CloseElement();
                }
                else
                {
                    builder.AddMarkupContent(27, "<h4 class=\"text-center mb-0 py-2\"><i class=\"fas fa-info-circle fa-lg text-info\"></i>\r\n                    Επιλέξτε τις απαραίτητες Παραμέτρους: Από Διάστημα, Έως Διάστημα και Αντιστοιχίσεις\r\n                </h4>");
                }
            }
            builder.CloseElement();

            builder.CloseElement();

            // Rendered on every pass; its Visible attribute follows IsConfirmationModalVisible,
            // which the execute button, OnCancel and OnExecuteClicked switch.
            builder.OpenComponent<ConfirmationDialog>(28);
            builder.AddAttribute(29, "OnConfirm", EventCallback.Factory.Create(this, OnExecuteClicked));
            builder.AddAttribute(30, "Visible", IsConfirmationModalVisible);
            builder.AddAttribute(31, "OnCancel", EventCallback.Factory.Create(this, () => { IsConfirmationModalVisible = false; }));
            builder.AddAttribute(32, "NotificationType", NotificationType.Warn);
            builder.AddAttribute(33, "ConfirmText", "H Ενέργεια Αυτή θα αντικαταστήσει τα υπάρχοντα Είδη Αδειών που βρέθηκαν στις Αιτήσεις με τα κριτήρια που επιλέχθηκαν, με τα επιλεγμένα Είδη Αδειών. Είσαστε σίγουροι;");
            builder.AddAttribute(34, "ConfirmTitle", "Επιβεβαίωση Εκτέλεσης Μαζικής Ενέργειας");
            builder.CloseComponent();
        }

        /// <summary>
        /// Wraps one label/value pair in a region at the caller's sequence. value is object so both
        /// strings and nullable counts pass through AddContent.
        /// </summary>
        private static void RenderSummaryRow(RenderTreeBuilder builder, int sequence, string label, object? value)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex aligm-items-center");
            builder.AddMarkupContent(2, $"<label>{label}</label>");
            builder.OpenElement(3, "span");
            builder.AddContent(4, value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The tab order must match the CurrentStepIndex values used elsewhere. The results tab
        /// exists only once Results is set, so before execution index 3 has no tab.
        /// </summary>
        private void RenderTabs(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TabStripTab>(0);
            builder.AddAttribute(1, "Title", "Παράμετροι Αδειών");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderParametersTab);
            builder.CloseComponent();

            builder.OpenComponent<TabStripTab>(3);
            builder.AddAttribute(4, "Title", "Επιλογή Εργαζομένων");
            builder.AddAttribute(5, "ChildContent", (RenderFragment)RenderErgazomenoiTab);
            builder.CloseComponent();

            builder.OpenComponent<TabStripTab>(6);
            builder.AddAttribute(7, "Title", "Αντιστοιχίσεις");
            builder.AddAttribute(8, "ChildContent", (RenderFragment)RenderAntistoixiseisTab);
            builder.CloseComponent();

            if (Results != null)
            {
                builder.OpenComponent<TabStripTab>(9);
                builder.AddAttribute(10, "Title", "Αποτελέσματα");
                builder.AddAttribute(11, "ChildContent", (RenderFragment)RenderResultsTab);
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Three columns: start date, end date and request statuses. Each input writes straight
        /// into Request through its ValueChanged callback, and the ValueExpression lambdas point
        /// the Telerik inputs at the same properties.
        /// </summary>
        private void RenderParametersTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "form-group row");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col");
            builder.OpenComponent<RequiredLabel>(4);
            builder.AddAttribute(5, "LabelText", "Από Διάστημα");
            // The asterisk shows only while the date is unset, matching the Apo check in
            // IsRequestValidToSend.
            builder.AddAttribute(6, "IsAsteriskVisible", !Request.Apo.HasValue);
            builder.CloseComponent();
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(7);
            builder.AddAttribute(8, "Value", Request.Apo);
            builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => { Request.Apo = value; }));
            builder.AddAttribute(10, "ValueExpression", (Expression<Func<DateTime?>>)(() => Request.Apo));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "col");
            builder.OpenComponent<RequiredLabel>(13);
            builder.AddAttribute(14, "LabelText", "Έως Διάστημα");
            builder.AddAttribute(15, "IsAsteriskVisible", !Request.Eos.HasValue);
            builder.CloseComponent();
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(16);
            builder.AddAttribute(17, "Value", Request.Eos);
            builder.AddAttribute(18, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => { Request.Eos = value; }));
            builder.AddAttribute(19, "ValueExpression", (Expression<Func<DateTime?>>)(() => Request.Eos));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "col");
            builder.AddMarkupContent(22, "<label>Κατάσταση Αίτησης</label>");
            // Binds selected status keys (ValueField "Key") to Request.KatastaseisAitiseon while
            // showing descriptions (TextField "Value"). Filtering matches any part of the text.
            builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(23);
            builder.AddAttribute(24, "Class", " w-100");
            builder.AddAttribute(25, "Filterable", true);
            builder.AddAttribute(26, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(27, "Data", KatastaseisPairs);
            builder.AddAttribute(28, "ValueField", "Key");
            builder.AddAttribute(29, "TextField", "Value");
            builder.AddAttribute(30, "Placeholder", "Επιλογή...");
            builder.AddAttribute(31, "ShowArrowButton", true);
            builder.AddAttribute(32, "Value", Request.KatastaseisAitiseon);
            builder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, value => { Request.KatastaseisAitiseon = value; }));
            builder.AddAttribute(34, "ValueExpression", (Expression<Func<List<int>>>)(() => Request.KatastaseisAitiseon));
            builder.AddAttribute(35, "ItemTemplate", (RenderFragment<Pair<int, string>>)KatastasiAitisisTemplate);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Casts the pair's int key back to KatastasiAitisis so AdeiesUtils can choose the icon and
        /// the colour suffix. For example, a colour of "success" yields the class text-success.
        /// </summary>
        private RenderFragment KatastasiAitisisTemplate(Pair<int, string> katastasiAitisis) => builder =>
        {
            var katastasi = (KatastasiAitisis)katastasiAitisis.Key;
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex align-items-center");
            builder.OpenElement(2, "i");
            builder.AddAttribute(3, "class", "ml-2 " + AdeiesUtils.KatastasiAitisisToIcon(katastasi) + " fa-lg text-" + AdeiesUtils.KatastasiAitisisToColor(katastasi));
            builder.CloseElement();
            builder.OpenElement(4, "span");
            builder.AddAttribute(5, "class", "ml-1");
            builder.AddContent(6, katastasiAitisis.Value);
            builder.CloseElement();
            builder.CloseElement();
        };

        /// <summary>
        /// Shows the employee list in selection mode without reports or actions. The current
        /// Request.ErgazomenoiIds is passed in, and completed selections come back through
        /// OnSelectedErgazomenoiChanged.
        /// </summary>
        private void RenderErgazomenoiTab(RenderTreeBuilder builder)
        {
            builder.OpenComponent<ErgazomenosList>(0);
            builder.AddAttribute(1, "Mode", (ErgazomenosListMode?)ErgazomenosListMode.Select);
            builder.AddAttribute(2, "ShowReportsAndActions", false);
            builder.AddAttribute(3, "SelectedErgazomenoiIds", Request.ErgazomenoiIds);
            builder.AddAttribute(4, "ErgazomenoiSelectionCompleted", EventCallback.Factory.Create<List<ErgazomenosProsopikoListDto>>(this, selectedErg => { OnSelectedErgazomenoiChanged(selectedErg); }));
            builder.AddAttribute(5, "SubsetRequest", ErgazomenoiSubsetRequest);
            builder.CloseComponent();
        }

        /// <summary>
        /// One table row per mapping, with a source combo, a destination combo and a delete button.
        /// The plus button in the header calls OnAddClicked. The foreach variable is a fresh
        /// variable per iteration, so each row's lambdas update and delete their own item.
        /// </summary>
        private void RenderAntistoixiseisTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "table");
            builder.AddAttribute(1, "class", "table table-bordered table-striped table-sm mb-0");
            builder.AddAttribute(2, "style", "text-align:center");

            builder.OpenElement(3, "thead");
            builder.OpenElement(4, "tr");
            builder.AddMarkupContent(5, "<th>Υπάρχον Ειδος Αδείας</th>");
            builder.AddMarkupContent(6, "<th>Μετατροπή σε (Μόνο Ενεργά)</th>");
            builder.OpenElement(7, "th");
            builder.AddAttribute(8, "style", "width:80px;");
            builder.OpenElement(9, "button");
            builder.AddAttribute(10, "class", "btn btn-outline-primary btn-sm mb-0 px-2");
            builder.AddAttribute(11, "type", "button");
            builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAddClicked));
            builder.AddMarkupContent(13, "<i class=\"fa fa-plus\"></i>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(14, "tbody");
            // Rows reuse the same sequence numbers on each iteration, which Blazor allows for
            // repeated content in a loop.
            foreach (var antistoixisi in Request.Antistoixiseis)
            {
                builder.OpenElement(15, "tr");

                builder.OpenElement(16, "td");
                builder.OpenComponent<TelerikComboBox<EidosAdeiasDto, int>>(17);
                builder.AddAttribute(18, "Class", "w-100");
                builder.AddAttribute(19, "Filterable", true);
                builder.AddAttribute(20, "FilterOperator", StringFilterOperator.Contains);
                // Offers all types, with inactive ones marked by SourceEidosAdeiasTemplate.
                builder.AddAttribute(21, "Data", AllEidiAdeias);
                builder.AddAttribute(22, "Placeholder", "Επιλογή...");
                builder.AddAttribute(23, "ValueField", "Id");
                builder.AddAttribute(24, "TextField", "Perigrafi");
                builder.AddAttribute(25, "Value", antistoixisi.SourceEidosAdeiasId);
                builder.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { antistoixisi.SourceEidosAdeiasId = value; }));
                builder.AddAttribute(27, "ValueExpression", (Expression<Func<int>>)(() => antistoixisi.SourceEidosAdeiasId));
                builder.AddAttribute(28, "ItemTemplate", (RenderFragment<EidosAdeiasDto>)SourceEidosAdeiasTemplate);
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(29, "td");
                builder.OpenComponent<TelerikComboBox<EidosAdeiasDto, int>>(30);
                builder.AddAttribute(31, "Class", "w-100");
                builder.AddAttribute(32, "Filterable", true);
                builder.AddAttribute(33, "FilterOperator", StringFilterOperator.Contains);
                // Offers only active types as destinations.
                builder.AddAttribute(34, "Data", EnergaEidiAdeias);
                builder.AddAttribute(35, "Placeholder", "Επιλογή...");
                builder.AddAttribute(36, "ValueField", "Id");
                builder.AddAttribute(37, "TextField", "Perigrafi");
                builder.AddAttribute(38, "Value", antistoixisi.DestEidosAdeiasId);
                builder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { antistoixisi.DestEidosAdeiasId = value; }));
                builder.AddAttribute(40, "ValueExpression", (Expression<Func<int>>)(() => antistoixisi.DestEidosAdeiasId));
                builder.AddAttribute(41, "ItemTemplate", (RenderFragment<EidosAdeiasDto>)DestEidosAdeiasTemplate);
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(42, "td");
                builder.AddAttribute(43, "style", "width:80px;");
                builder.OpenElement(44, "button");
                builder.AddAttribute(45, "class", "btn btn-outline-danger btn-sm mb-0 px-2");
                builder.AddAttribute(46, "type", "button");
                builder.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { OnDeleteClicked(antistoixisi); }));
                builder.AddMarkupContent(48, "<i class=\"fa fa-minus\"></i>");
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Shows the description and, for an inactive type, a red cross after it, so retired types
        /// are visible in the source list.
        /// </summary>
        private RenderFragment SourceEidosAdeiasTemplate(EidosAdeiasDto sourceEidosAdeias) => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex align-items-center");
            builder.OpenElement(2, "span");
            builder.AddContent(3, sourceEidosAdeias.Perigrafi);
            builder.CloseElement();
            // Casting to MarkupString renders the icon as HTML instead of escaped text; an active
            // type adds an empty string, so nothing appears.
            builder.AddContent(4, (MarkupString)(sourceEidosAdeias.EinaiEnergo ? "" : "<i class='fas fa-times text-danger ml-1'></i>"));
            builder.CloseElement();
        };

        /// <summary>
        /// Plain description only, since every destination option is already active.
        /// </summary>
        private RenderFragment DestEidosAdeiasTemplate(EidosAdeiasDto destEidosAdeias) => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex align-items-center");
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "ml-1");
            builder.AddContent(4, destEidosAdeias.Perigrafi);
            builder.CloseElement();
            builder.CloseElement();
        };

        /// <summary>
        /// Shows the run's outcomes in a paged table of 25 rows per page, built from the in-memory
        /// Results. GetDataFromBackend is false, so no further request is made. The Excel file name
        /// adds DateTime.Now.Ticks, recomputed on each render, so repeated exports get different
        /// names.
        /// </summary>
        private void RenderResultsTab(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EgDataTable<AntistoixisiEidonAdeiasAitiseonAdeionResponse>>(0);
            builder.AddAttribute(1, "Class", "table-rows-sm");
            builder.AddAttribute(2, "Pageable", true);
            builder.AddAttribute(3, "SelectedPageSize", 25);
            builder.AddAttribute(4, "GetDataFromBackend", false);
            builder.AddAttribute(5, "ExcelExportEnabled", true);
            builder.AddAttribute(6, "ExcelExportFileName", $"antistoixisiEidonAdeieasAitiseon_{DateTime.Now.Ticks}");
            builder.AddAttribute(7, "GridObservableData", Results);
            builder.AddAttribute(8, "GridColumnsFragment", (RenderFragment)RenderResultColumns);
            builder.CloseComponent();
        }

        /// <summary>
        /// A success icon column first, then six bound columns given sequences 5–10 through
        /// regions.
        /// </summary>
        private void RenderResultColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridColumn>(0);
            builder.AddAttribute(1, "Title", "Επιτυχία");
            builder.AddAttribute(2, "Field", "Success");
            builder.AddAttribute(3, "Width", "80px");
            builder.AddAttribute(4, "Template", (RenderFragment<object>)SuccessTemplate);
            builder.CloseComponent();

            // Field strings must match property names of
            // AntistoixisiEidonAdeiasAitiseonAdeionResponse for the grid to bind them.
            RenderGridColumn(builder, 5, "Αίτηση Αδείας Ιd", "AitisiAdeiasId", "100px");
            RenderGridColumn(builder, 6, "Διάστημα Αδείας Ιd", "DiastimaAdeiasId", "100px");
            RenderGridColumn(builder, 7, "Εργαζόμενος", "ErgazomenosPerigrafi", "250px");
            RenderGridColumn(builder, 8, "Απο Ειδος Αδείας", "SourceEidosAdeiasPerigrafi", "250px");
            RenderGridColumn(builder, 9, "Σε Ειδος Αδείας", "DestEidosAdeiasPerigrafi", "250px");
            RenderGridColumn(builder, 10, "Σφάλμα", "ErrorMessage", "300px");
        }

        /// <summary>
        /// Region wrapper so every column built here can reuse internal sequences 0–3.
        /// </summary>
        private static void RenderGridColumn(RenderTreeBuilder builder, int sequence, string title, string field, string width)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<GridColumn>(0);
            builder.AddAttribute(1, "Title", title);
            builder.AddAttribute(2, "Field", field);
            builder.AddAttribute(3, "Width", width);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// The grid passes each row as object; it is cast back to the response type to choose a
        /// green check for Success or a red cross otherwise.
        /// </summary>
        private RenderFragment SuccessTemplate(object context) => builder =>
        {
            var response = context as AntistoixisiEidonAdeiasAitiseonAdeionResponse;
            builder.AddContent(0, (MarkupString)(response.Success ? "<i class='fas fa-check text-success'></i>" : "<i class='fas fa-times text-danger'></i>"));
        };
        #endregion
    }
}
