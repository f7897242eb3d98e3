/*
 * Renders a four-step payroll-totals page (criteria, payroll statements, employees, results) by
 * building its render tree by hand instead of from markup. A single Request object is the shared
 * state: it is passed to each step's child component, those children report changes back through
 * callbacks, and the two validity properties read it to enable or disable step buttons. Entering
 * the results step sends Request to the HTTP service and loads the four returned total lists into
 * collections, and each one is shown as a grid with a summed amount. On the results step the
 * footer hands the same Request to a report handler, so a printed report uses the selections made
 * in the wizard.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Provoles
{
    /// <summary>
    /// Only authenticated users reach this route, and LayoutChooser picks the layout.
    /// </summary>
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/m/provoles/synolaKatastaseonMisthodosias")]
    public class SynolaKatastaseonMisthodosiasForm : ComponentBase
    {
        /// <summary>
        /// Connector drawn between the step buttons in the step bar. The outer flex: 1 div grows to
        /// fill the gap between two buttons, and the absolutely positioned 2px div draws a grey
        /// horizontal line across it.
        /// </summary>
        private const string LineCheckMarkup =
            "<div class=\"line-check d-flex align-items-center justify-content-center\" style=\"flex: 1; position: relative;\">" +
            "<div style=\"width: 100%; height: 2px; background-color: #eee; position: absolute;\"></div></div>\n";

        /// <summary>
        /// Greek culture used only for the currency formatting of amounts, both in grid cells and
        /// in the totals under each grid.
        /// </summary>
        private readonly CultureInfo cultureInfo = CultureInfo.GetCultureInfo("el-GR");

        /// <summary>
        /// The only backend dependency here, used once the user moves to the results step.
        /// </summary>
        [Inject]
        private YpologismosMisthodosiasHttpService _ypologismosMisthodosiasHttpService { get; set; }

        /// <summary>
        /// Read by both switch statements in BuildRenderTree, so it decides which step body and
        /// which footer buttons appear. Click handlers assign it directly, and the EventCallback
        /// re-renders the component after each handler returns.
        /// </summary>
        public SynolaKatastaseonMisthodosiasSteps ActiveStep { get; set; } = SynolaKatastaseonMisthodosiasSteps.Criteria;

        /// <summary>
        /// Shared mutable state for the whole wizard. The same instance goes to every step child
        /// and into the report menu item. The Criteria step's callback can replace it entirely.
        /// </summary>
        public SynolaKatastaseonMisthodosiasRequest Request { get; set; } = new SynolaKatastaseonMisthodosiasRequest();

        /// <summary>
        /// Builds a new one-item list on every read. Because the item captures the current Request,
        /// the report always uses the selections in force at render time.
        /// </summary>
        public List<ReportMenuItem> Reports
        {
            get
            {
                List<ReportMenuItem> reportItems = new List<ReportMenuItem>();
                reportItems.Add(new ReportMenuItem()
                    {
                        Section = "Εκτύπωση Συνόλων Καταστάσεων Μισθοδοσίας",
                        Page = @"/MisthodosiaViewReports/ReportSynolaKatastaseonMisthodosias",
                        CustomFormRequest = Request
                    });
                return reportItems;
            }
        }

        public bool IsLoading { get; set; }

        /// <summary>
        /// These start empty, so before the first fetch the grids are blank and each total shows
        /// zero. A fetch replaces each collection with a new instance instead of mutating it.
        /// </summary>
        public ObservableCollection<StoicheioMisthodosiasSynoloItemDto> Apodoxes { get; set; } = new ObservableCollection<StoicheioMisthodosiasSynoloItemDto>();
        public ObservableCollection<StoicheioMisthodosiasSynoloItemDto> Ergodotikes { get; set; } = new ObservableCollection<StoicheioMisthodosiasSynoloItemDto>();
        public ObservableCollection<StoicheioMisthodosiasSynoloItemDto> KratiseisTameion { get; set; } = new ObservableCollection<StoicheioMisthodosiasSynoloItemDto>();
        public ObservableCollection<StoicheioMisthodosiasSynoloItemDto> KratiseisDaneiaForoi { get; set; } = new ObservableCollection<StoicheioMisthodosiasSynoloItemDto>(); 


        /// <summary>
        /// True only while the results request is in flight. It drives the loader inside the
        /// results step.
        /// </summary>
        public bool IsLoadingApotelesmata { get; set; }

        /// <summary>
        /// Needs at least one selected month. If Request or SelectedMonths is null, the
        /// null-propagating Count is null, and null &gt; 0 evaluates to false instead of throwing.
        /// </summary>
        public bool IsCriteriaValid
        {
            get
            {
                return Request?.SelectedMonths?.Count > 0 ;
            }
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so Request is known to be non-null when it is
        /// dereferenced. SelectedYpologismoiMisthodosiasIds itself is not null-checked, so it must
        /// hold a list once months are chosen, or this getter throws.
        /// </summary>
        public bool IsKatastaseisValid
        {
            get
            {
                return IsCriteriaValid && Request.SelectedYpologismoiMisthodosiasIds.Count > 0;
            }
        }


        /// <summary>
        /// Only stores the chosen year in Request. The await on a completed task finishes
        /// synchronously, and the re-render that follows the EventCallback shows the new value in
        /// the combo box.
        /// </summary>
        private async Task OnEtosChanged(int etos)
        {
            await Task.CompletedTask;
            Request.SelectedYear = etos;
        }

        /// <summary>
        /// Copies the selected ids into a new list, so Request does not hold on to the child's
        /// sequence. The re-render refreshes the disabled state of steps 3 and 4, which depends on
        /// this list.
        /// </summary>
        private void SelectedMisthodotikesKatastaseisChanged(IEnumerable<int> values)
        {
            Request.SelectedYpologismoiMisthodosiasIds = values.ToList();
            StateHasChanged();
        }

        /// <summary>
        /// Same snapshot pattern for employees. No validity check in this component reads this
        /// list, so leaving it empty does not block the results step.
        /// </summary>
        private void SelectedErgazomenoiChanged(IEnumerable<int> values)
        {
            Request.SelectedErgazomenoiIds = values.ToList();
            StateHasChanged();
        }


        /// <summary>
        /// ActiveStep and the loading flag are set before the await. This lets Blazor render the
        /// results step with its loader while the request is pending, then render again when the
        /// handler finishes. Every visit re-queries with the current Request.
        /// </summary>
        private async Task OnMoveToApotelesmataStepClicked()
        {
            ActiveStep = SynolaKatastaseonMisthodosiasSteps.Apotelesmata;
            IsLoadingApotelesmata = true;
            var response = await _ypologismosMisthodosiasHttpService.GetApotelesmataGiaProvoliSynolonKatastaseon(Request);
            // A null response leaves the previous collections in place, so results from an earlier
            // fetch stay on screen. A non-null response whose lists are null would make the
            // ObservableCollection constructor throw ArgumentNullException.
            if (response != null)
            {
                Apodoxes = new ObservableCollection<StoicheioMisthodosiasSynoloItemDto>(response.SynolaApodoxes);
                Ergodotikes = new ObservableCollection<StoicheioMisthodosiasSynoloItemDto>(response.SynolaErgodotikes);
                KratiseisDaneiaForoi = new ObservableCollection<StoicheioMisthodosiasSynoloItemDto>(response.SynolaKratiseisDaniaForoi);
                KratiseisTameion = new ObservableCollection<StoicheioMisthodosiasSynoloItemDto>(response.SynolaKratiseisTameion);
            }
            IsLoadingApotelesmata = false;
        }

        /// <summary>
        /// Sequence numbers are literal constants tied to each call site, and the renderer diffs
        /// successive renders by them. When editing, give new calls unused numbers and never
        /// renumber existing ones, or the diff may reuse the wrong DOM nodes.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sets the browser tab title independently of the card markup below.
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddMarkupContent(2, "Σύνολο Καταστάσεων Μισθοδοσίας");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\n\n");

            // Root card. It holds the header, body and footer, and is closed by the last
            // CloseElement in this method.
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "card my-0");

            // header
            builder.OpenElement(6, "div");
            // The header holds a back link to the projections list, a title suffixed with the
            // active step's description, and the year picker.
            builder.AddAttribute(7, "class", "card-header gradient-header d-flex py-1 d-flex align-items-center justify-content-between");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "d-flex align-items-center");
            builder.AddMarkupContent(10, "<a href=\"/m/provoles\" class=\"btn btn-outline-light btn-sm mr-1 mb-0 d-flex align-items-center\"><i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i></a>\n");
            builder.OpenElement(11, "h4");
            builder.AddAttribute(12, "class", "card-title d-flex align-items-center");
            builder.AddMarkupContent(13, "<i class=\"fas fa-table mr-1\"></i>\nΣύνολα Καταστάσεων Μισθοδοσίας - ");
            builder.AddContent(14, ActiveStep.GetDescription());
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(15, "\n");
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "d-flex align-items-end");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "d-flex align-items-center");
            builder.AddMarkupContent(20, "<label class=\"mb-0 mr-1\">ΕΤΟΣ</label>\n");
            // Items are Pair<int, string>. Key is the bound int value and Value is the displayed
            // text. With AllowCustom set to false, only years from UIUtils.YearPairs can be
            // chosen, and typing filters them with a contains match.
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int>>(21);
            builder.AddAttribute(22, "Class", "w-100");
            builder.AddAttribute(23, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(24, "Data", UIUtils.YearPairs);
            builder.AddAttribute(25, "TextField", "Value");
            builder.AddAttribute(26, "ValueField", "Key");
            // One-way binding: the combo shows Request.SelectedYear and reports changes only
            // through the ValueChanged callback below.
            builder.AddAttribute(27, "Value", Request.SelectedYear);
            builder.AddAttribute(28, "ValueChanged", EventCallback.Factory.Create<int>(this, (int etos) => OnEtosChanged(etos)));
            builder.AddAttribute(29, "Placeholder", "Επιλογή...");
            builder.AddAttribute(30, "AllowCustom", false);
            builder.AddAttribute(31, "Filterable", true);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(32, "\n");

            // body
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "card-body");
            builder.OpenComponent<EgLoader>(35);
            builder.AddAttribute(36, "IsLoading", IsLoading);
            builder.CloseComponent();
            builder.AddMarkupContent(37, "\n\n");

            // Step bar with four numbered buttons and a connector line between each pair. These
            // buttons set ActiveStep directly and can skip ahead, so their disabled flags are the
            // only thing enforcing step order from this bar. Step 1 is never disabled.
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "d-flex justify-content-between align-items-center mt-1 mb-3");

            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "d-flex flex-column");
            builder.OpenElement(42, "button");
            builder.AddAttribute(43, "class", "btn btn-primary mb-1 mr-2");
            builder.AddAttribute(44, "type", "button");
            builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ActiveStep = SynolaKatastaseonMisthodosiasSteps.Criteria));
            builder.AddMarkupContent(46, "\n1. ");
            builder.AddContent(47, SynolaKatastaseonMisthodosiasSteps.Criteria.GetDescription());
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(48, "\n");
            builder.AddMarkupContent(49, LineCheckMarkup);

            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "d-flex flex-column");
            builder.OpenElement(52, "button");
            builder.AddAttribute(53, "class", "btn btn-primary mb-1 mx-2");
            builder.AddAttribute(54, "type", "button");
            // Step 2 opens once at least one month is selected.
            builder.AddAttribute(55, "disabled", !IsCriteriaValid);
            builder.AddAttribute(56, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ActiveStep = SynolaKatastaseonMisthodosiasSteps.Katastaseis));
            builder.AddMarkupContent(57, "\n2. ");
            builder.AddContent(58, SynolaKatastaseonMisthodosiasSteps.Katastaseis.GetDescription());
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(59, "\n");
            builder.AddMarkupContent(60, LineCheckMarkup);

            builder.OpenElement(61, "div");
            builder.AddAttribute(62, "class", "d-flex flex-column");
            builder.OpenElement(63, "button");
            builder.AddAttribute(64, "class", "btn btn-primary mb-1 mx-2");
            builder.AddAttribute(65, "type", "button");
            // Steps 3 and 4 both need months and at least one selected payroll statement. Employee
            // selection is not part of either check.
            builder.AddAttribute(66, "disabled", !IsKatastaseisValid);
            builder.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ActiveStep = SynolaKatastaseonMisthodosiasSteps.Ergazomenoi));
            builder.AddMarkupContent(68, "\n3. ");
            builder.AddContent(69, SynolaKatastaseonMisthodosiasSteps.Ergazomenoi.GetDescription());
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(70, "\n\n");
            builder.AddMarkupContent(71, LineCheckMarkup);

            builder.OpenElement(72, "div");
            builder.AddAttribute(73, "class", "d-flex flex-column");
            builder.OpenElement(74, "button");
            builder.AddAttribute(75, "class", "btn btn-primary mb-1 ml-2");
            builder.AddAttribute(76, "type", "button");
            builder.AddAttribute(77, "disabled", !IsKatastaseisValid);
            // Unlike the other step buttons, this one fetches results as well as switching steps,
            // through the same method the Ergazomenoi footer button calls.
            builder.AddAttribute(78, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnMoveToApotelesmataStepClicked()));
            builder.AddMarkupContent(79, "\n4. ");
            builder.AddContent(80, SynolaKatastaseonMisthodosiasSteps.Apotelesmata.GetDescription());
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Body content for the active step. An enum value not listed here renders an empty
            // body.
            switch (ActiveStep)
            {
                case SynolaKatastaseonMisthodosiasSteps.Criteria:
                    builder.OpenComponent<CriteriaProvolon>(81);
                    builder.AddAttribute(82, "ProvoliMisthodosiasRequest", Request);
                    // The callback expects the child to return a
                    // SynolaKatastaseonMisthodosiasRequest. The as-cast turns any other
                    // ProvoliMisthodosiasRequest subtype into null, and the next render then reads
                    // Request.SelectedYear in the header.
                    builder.AddAttribute(83, "ProvoliMisthodosiasRequestChanged", EventCallback.Factory.Create<ProvoliMisthodosiasRequest>(this, (ProvoliMisthodosiasRequest req) =>
                    {
                        Request = req as SynolaKatastaseonMisthodosiasRequest;
                        StateHasChanged();
                    }));
                    builder.CloseComponent();
                    break;
                case SynolaKatastaseonMisthodosiasSteps.Katastaseis:
                    // The statements step reads Request and reports the chosen statement ids
                    // through SelectedMisthodotikesKatastaseisChanged. That keeps
                    // IsKatastaseisValid current.
                    builder.OpenComponent<EktyposiGiaTameiaFormStepKatastaseis>(84);
                    builder.AddAttribute(85, "ProvoliMisthodosiasRequest", Request);
                    builder.AddAttribute(86, "SelectedMisthodotikesKatastaseisChanged", EventCallback.Factory.Create<IEnumerable<int>>(this, SelectedMisthodotikesKatastaseisChanged));
                    builder.CloseComponent();
                    break;
                case SynolaKatastaseonMisthodosiasSteps.Ergazomenoi:
                    builder.OpenComponent<EktyposiGiaTameiaFormStepErgazomenoi>(87);
                    builder.AddAttribute(88, "ProvoliMisthodosiasRequest", Request);
                    builder.AddAttribute(89, "SelectedErgazomenoiChanged", EventCallback.Factory.Create<IEnumerable<int>>(this, SelectedErgazomenoiChanged));
                    builder.CloseComponent();
                    break;
                // Results are laid out as two rows of two half-width fieldsets. Each call gets its
                // own outer sequence number (95, 97, 101, 103), which seeds the region that scopes
                // its inner numbering.
                case SynolaKatastaseonMisthodosiasSteps.Apotelesmata:
                    builder.OpenElement(90, "div");
                    builder.AddAttribute(91, "class", "d-flex align-items-center");
                    builder.OpenComponent<EgLoader>(92);
                    builder.AddAttribute(93, "IsLoading", IsLoadingApotelesmata);
                    builder.CloseComponent();
                    builder.AddMarkupContent(94, "\n");
                    // The last argument only prefixes the grid's ListUniqueId, so each of the four
                    // grids gets a different id.
                    RenderSynoloFieldSet(builder, 95, "w-50 mr-2", "ΑΠΟΔΟΧΕΣ", Apodoxes, "synolaApodoxes");
                    builder.AddMarkupContent(96, "\n");
                    RenderSynoloFieldSet(builder, 97, "w-50", "ΕΡΓΟΔΟΤΙΚΕΣ", Ergodotikes, "synolaErgodotikes");
                    builder.CloseElement();
                    builder.AddMarkupContent(98, "\n");
                    builder.OpenElement(99, "div");
                    builder.AddAttribute(100, "class", "d-flex align-items-center mt-2");
                    RenderSynoloFieldSet(builder, 101, "w-50 mr-2", "ΚΡΑΤΗΣΕΙΣ ΤΑΜΕΙΩΝ", KratiseisTameion, "KratiseisTameion");
                    builder.AddMarkupContent(102, "\n");
                    RenderSynoloFieldSet(builder, 103, "w-50", "ΚΡΑΤΗΣΕΙΣ/ΔΑΝΕΙΑ/ΦΟΡΟΙ", KratiseisDaneiaForoi, "synolaKratiseisDaneiaForoi");
                    builder.CloseElement();
                    break;
            }
            builder.CloseElement();
            builder.AddMarkupContent(104, "\n");

            // footer
            builder.OpenElement(105, "div");
            builder.AddAttribute(106, "class", "card-footer d-flex align-items-center justify-content-center");
            // Footer navigation mirrors the step bar: Previous on every step but the first, and
            // Next with the same validity checks as the matching step bar button. On Ergazomenoi,
            // Next runs the fetch.
            switch (ActiveStep)
            {
                case SynolaKatastaseonMisthodosiasSteps.Criteria:
                    builder.OpenElement(107, "button");
                    builder.AddAttribute(108, "class", "btn btn-primary");
                    builder.AddAttribute(109, "type", "button");
                    builder.AddAttribute(110, "disabled", !IsCriteriaValid);
                    builder.AddAttribute(111, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ActiveStep = SynolaKatastaseonMisthodosiasSteps.Katastaseis));
                    builder.AddMarkupContent(112, "\nΕΠΟΜΕΝΟ <i class=\"fas fa-angle-double-right\"></i>");
                    builder.CloseElement();
                    break;
                case SynolaKatastaseonMisthodosiasSteps.Katastaseis:
                    builder.OpenElement(113, "button");
                    builder.AddAttribute(114, "class", "btn btn-primary mr-2");
                    builder.AddAttribute(115, "type", "button");
                    builder.AddAttribute(116, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ActiveStep = SynolaKatastaseonMisthodosiasSteps.Criteria));
                    builder.AddMarkupContent(117, "<i class=\"fas fa-angle-double-left\"></i> ΠΡΟΗΓΟΥΜΕΝΟ\n");
                    builder.CloseElement();
                    builder.AddMarkupContent(118, "\n");
                    builder.OpenElement(119, "button");
                    builder.AddAttribute(120, "class", "btn btn-primary");
                    builder.AddAttribute(121, "type", "button");
                    builder.AddAttribute(145, "disabled", !IsKatastaseisValid);
                    builder.AddAttribute(122, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ActiveStep = SynolaKatastaseonMisthodosiasSteps.Ergazomenoi));
                    builder.AddMarkupContent(123, "\nΕΠΟΜΕΝΟ <i class=\"fas fa-angle-double-right\"></i>");
                    builder.CloseElement();
                    break;
                case SynolaKatastaseonMisthodosiasSteps.Ergazomenoi:
                    builder.OpenElement(124, "button");
                    builder.AddAttribute(125, "class", "btn btn-primary mr-2");
                    builder.AddAttribute(126, "type", "button");
                    builder.AddAttribute(127, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ActiveStep = SynolaKatastaseonMisthodosiasSteps.Katastaseis));
                    builder.AddMarkupContent(128, "<i class=\"fas fa-angle-double-left\"></i> ΠΡΟΗΓΟΥΜΕΝΟ\n");
                    builder.CloseElement();
                    builder.AddMarkupContent(129, "\n");
                    builder.OpenElement(130, "button");
                    builder.AddAttribute(131, "class", "btn btn-primary");
                    builder.AddAttribute(132, "type", "button");
                    builder.AddAttribute(146, "disabled", !IsKatastaseisValid);
                    builder.AddAttribute(133, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnMoveToApotelesmataStepClicked()));
                    builder.AddMarkupContent(134, "\nΕΠΟΜΕΝΟ <i class=\"fas fa-angle-double-right\"></i>");
                    builder.CloseElement();
                    break;
                case SynolaKatastaseonMisthodosiasSteps.Apotelesmata:
                    builder.OpenElement(135, "button");
                    builder.AddAttribute(136, "class", "btn btn-primary mr-2 mb-0");
                    builder.AddAttribute(137, "type", "button");
                    builder.AddAttribute(138, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ActiveStep = SynolaKatastaseonMisthodosiasSteps.Ergazomenoi));
                    builder.AddMarkupContent(139, "<i class=\"fas fa-angle-double-left\"></i> ΠΡΟΗΓΟΥΜΕΝΟ\n");
                    builder.CloseElement();
                    builder.AddMarkupContent(140, "\n");
                    // On the results step, the report handler replaces the Next button. It
                    // receives Reports, which is rebuilt on this render with the current Request.
                    builder.OpenComponent<ReportsHandler<SynolaKatastaseonMisthodosiasRequest>>(141);
                    builder.AddAttribute(142, "ButtonClass", "btn-primary");
                    builder.AddAttribute(143, "TextClass", "text-light text-uppercase px-1");
                    builder.AddAttribute(144, "ReportItems", Reports);
                    builder.CloseComponent();
                    break;
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders one labelled fieldset holding a grid of items and a bold total underneath.
        /// OpenRegion gives the body its own sequence numbering space, so the numbers starting at 0
        /// can repeat across the four calls without clashing with each other or with
        /// BuildRenderTree.
        /// </summary>
        private void RenderSynoloFieldSet(RenderTreeBuilder builder, int sequence, string wrapperClass, string label,
            ObservableCollection<StoicheioMisthodosiasSynoloItemDto> items, string tableIdPrefix)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", wrapperClass);
            builder.OpenComponent<EgFieldSet>(2);
            builder.AddAttribute(3, "Label", label);
            // The fieldset content is a fragment built with its own builder, so its numbering
            // starts again at 0 and is separate from the region's numbers.
            builder.AddAttribute(4, "Content", (RenderFragment)(content =>
            {
                content.OpenComponent<EgDataTable<StoicheioMisthodosiasSynoloItemDto>>(0);
                content.AddAttribute(1, "Height", "500px");
                // Passes the in-memory collection received as items, with GetDataFromBackend set
                // to false alongside it.
                content.AddAttribute(2, "GridObservableData", items);
                content.AddAttribute(1002, "GetDataFromBackend", false);
                content.AddAttribute(3, "Class", "table-rows-sm");
                content.AddAttribute(4, "SelectedPageSize", 10);
                content.AddAttribute(5, "Pageable", true);
                content.AddAttribute(6, "Filterable", true);
                content.AddAttribute(7, "Reorderable", true);
                // Appends the current tick count, so the id differs on every render of this
                // fragment, for example synolaApodoxes followed by an underscore and the ticks. It
                // is unique per render but not stable across renders.
                content.AddAttribute(8, "ListUniqueId", $"{tableIdPrefix}_{DateTime.Now.Ticks}");
                // Defines four columns: code, group, description, and amount. Only the amount
                // column uses a custom cell template.
                content.AddAttribute(9, "GridColumnsFragment", (RenderFragment)(columns =>
                {
                    columns.OpenComponent<GridColumn>(0);
                    columns.AddAttribute(1, "Title", "Κωδ. Εμφάνισης");
                    columns.AddAttribute(2, "Field", "Kodikos");
                    columns.AddAttribute(3, "Width", "180px");
                    columns.CloseComponent();
                    columns.AddMarkupContent(4, "\n");
                    columns.OpenComponent<GridColumn>(5);
                    columns.AddAttribute(6, "Title", "Ομάδα");
                    columns.AddAttribute(7, "Field", "OmadaMisthodosias");
                    columns.CloseComponent();
                    columns.AddMarkupContent(8, "\n");
                    columns.OpenComponent<GridColumn>(9);
                    columns.AddAttribute(10, "Title", "Περιγραφή");
                    columns.AddAttribute(11, "Field", "Perigrafi");
                    columns.CloseComponent();
                    columns.AddMarkupContent(12, "\n");
                    columns.OpenComponent<GridColumn>(13);
                    columns.AddAttribute(14, "Title", "Ποσό");
                    columns.AddAttribute(15, "Field", "Poso");
                    columns.AddAttribute(16, "Width", "100px");
                    columns.AddAttribute(17, "Template", (RenderFragment<object>)(context => cell =>
                    {
                        // The grid hands each row as object. The as-cast yields null for any other
                        // type, and x.Poso would then throw, so rows must be
                        // StoicheioMisthodosiasSynoloItemDto.
                        var x = (context as StoicheioMisthodosiasSynoloItemDto);
                        cell.OpenElement(0, "div");
                        cell.AddAttribute(1, "class", "text-right");
                        // Formats with the Greek currency pattern. For example, 1234.5 is shown as
                        // 1.234,50 followed by the euro sign, and the cell is right-aligned.
                        cell.AddContent(2, string.Format(cultureInfo, "{0:C}", x.Poso));
                        cell.CloseElement();
                    }));
                    columns.CloseComponent();
                }));
                content.CloseComponent();
                content.AddMarkupContent(10, "\n");
                content.OpenElement(11, "div");
                content.AddAttribute(12, "class", "w-100 text-right");
                content.OpenElement(13, "b");
                content.AddAttribute(14, "class", "mr-1");
                content.AddMarkupContent(15, "ΣΥΝΟΛΟ: ");
                // Sums the whole collection, not the current page or the filtered rows. An empty
                // collection gives 0, shown as 0,00 with the currency sign.
                content.AddContent(16, string.Format(cultureInfo, "{0:C}", items.Sum(x => x.Poso)));
                content.CloseElement();
                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            // Closes the region opened at the start, ending the local sequence numbering before
            // the next fieldset.
            builder.CloseRegion();
        }
    }
}
