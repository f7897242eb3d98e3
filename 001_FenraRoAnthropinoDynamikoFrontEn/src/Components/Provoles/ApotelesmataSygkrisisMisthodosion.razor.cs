/*
 * Shows, side by side, the per-employee payroll amounts of two payroll calculations and their
 * differences, and lets the user narrow the rows with three filters. OnInitializedAsync fetches
 * the comparison once through the injected HTTP service and keeps the response as the unchanging
 * source. Each filter property's setter rebuilds SygkriseisMisthodosionItems from that source by
 * running the same three-stage pipeline: must-differ filters, must-not-differ filters, then the
 * both-calculations filter. BuildRenderTree draws the filter controls, the paged grid bound to
 * that collection and, when a row's button sets both selected ids, a modal with that employee's
 * calculation.
 */
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Utilities;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using System.ComponentModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using System.Globalization;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.Abstractions;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Provoles
{
    [Layout(typeof(LayoutChooser))]
    public class ApotelesmataSygkrisisMisthodosion : ComponentBase
    {
        /// <summary>
        /// Ids των ΚΜ των ΥΜ που επιλέχτηκαν για Σύγκριση
        /// </summary>
        [Parameter]
        public List<int> YpologismoiMisthodosiasGiaSygkrisi { get; set; }

        /// <summary>
        /// Used only in OnInitializedAsync, for the single fetch of the comparison data; filtering
        /// afterwards works in memory.
        /// </summary>
        [Inject]
        YpologismosMisthodosiasHttpService _ypologismosMisthodosiasHttpService { get; set; }

        //Holder για τα δεδομένα της σύγκρισης Μισθοδοσιών
        public ProvoliSygkrisisMisthodosionResponse ProvoliSygkrisisMisthodosionResponse { get; set; }

        //Holders για την Observable Collection == Provoli Sygkrisis Misthodosion Response κάθε φορά που αλλάζει ένα από τα Filters
        public ObservableCollection<SygkrisisMisthodosionItem> SygkriseisMisthodosionItems { get; set; } = new ObservableCollection<SygkrisisMisthodosionItem>();
        /// <summary>
        /// Filled in OnInitializedAsync with the two compared calculations' ids and descriptions,
        /// first calculation 1 and then calculation 2; _BuildYpologismoiList turns it into the
        /// header list of links.
        /// </summary>
        Dictionary<int, string> YpologismoiMisthSygkrisiInfo = new Dictionary<int, string>();

        //Properties που φορτώνονται από / προς UI
        List<int> _diaforaFilters = new List<int>();
        /// <summary>
        /// Holds enum positions, like _diaforaFilters, but selects rows whose difference in that
        /// category is zero.
        /// </summary>
        List<int> _noDiaforaFilters = new List<int>();
        /// <summary>
        /// Three-state: null applies no filter, true keeps rows present in both calculations, false
        /// keeps rows present in only one.
        /// </summary>
        bool? _ErgazomenoiPouYparxounKai2Katastaseis;

        /// <summary>
        /// This id and SelectedYpologismosMisthodosiasId are set and cleared together, and the
        /// employee modal is rendered only while both have values.
        /// </summary>
        public int? SelectedErgazomenosId { get; set; }
        public int? SelectedYpologismosMisthodosiasId { get; set; }

        //Flag Είναι τα δεδομένα φόρτωσης
        public bool IsLoading { get; set; }

        /// <summary>
        /// Options for both multi-selects; the Key of each pair is the int that
        /// _ApplyDiaforesFilter casts back to DiaforesSygkrisisFilter.
        /// </summary>
        public List<Pair<int, string>> DiaforesFiltersPairs { get; set; }

        /// <summary>
        /// Request built from the component parameter in OnInitializedAsync and sent once to the
        /// HTTP service.
        /// </summary>
        YpologismosMisthodosiasReportFormRequest _customFormRequest { get; set; }

        /// <summary>
        /// The members have implicit values 0 to 5 in declaration order, and those ints are what
        /// the filter lists store, so reordering members changes what a stored selection means,
        /// including the initial { 0 } for the payable difference.
        /// </summary>
        enum DiaforesSygkrisisFilter
        {
            [Description("Διαφορά στο Πληρωτέο")]
            DiaforaPliroteou,

            [Description("Διαφορά στις Αποδοχές")]
            DiaforaApodoxon,

            [Description("Διαφορά στις Εργοδοτικές")]
            DiaforaErgodotikon,

            [Description("Διαφορά στις Κρατήσεις")]
            DiaforaKratiseon,

            [Description("Διαφορά στους Φόρους")]
            DiaforaForon,

            [Description("Διαφορά στα Δάνεια")]
            DiaforaDaneion,
        }

        /// <summary>
        /// Bound to the "has difference" multi-select; assigning it stores the selection and
        /// recomputes the visible rows.
        /// </summary>
        public List<int> DiaforaFilters
        {
            get { return _diaforaFilters; }
            set
            {
                _diaforaFilters = value;

                // With no loaded data the new selection is only stored, and
                // SygkriseisMisthodosionItems is left as it was.
                if (ProvoliSygkrisisMisthodosionResponse?.Data == null || !ProvoliSygkrisisMisthodosionResponse.Data.Any()) return;

                //Διαφορά Filters
                var results = _ApplyDiaforesFilter(ProvoliSygkrisisMisthodosionResponse.Data, false, _diaforaFilters);
                //NO Διαφορά Filters
                results = _ApplyDiaforesFilter(results, true, _noDiaforaFilters);

                //Filters στους Εργαζόμενους που υπάρχουν και στους 2 υπολογισμούς
                results = _ApplyMonoFilter(results);


                // A new collection instance is assigned rather than the old one being edited, so
                // the grid receives the new reference on the next render.
                SygkriseisMisthodosionItems = new ObservableCollection<SygkrisisMisthodosionItem>(results);
            }
        }

        /// <summary>
        /// Bound to the "no difference" multi-select; it runs the same pipeline as DiaforaFilters,
        /// always starting again from the full response data, so filter changes never stack on an
        /// already filtered list.
        /// </summary>
        public List<int> NoDiaforaFilters
        {
            get { return _noDiaforaFilters; }
            set
            {
                _noDiaforaFilters = value;


                if (ProvoliSygkrisisMisthodosionResponse?.Data == null || !ProvoliSygkrisisMisthodosionResponse.Data.Any()) return;

                //Διαφορά Filters
                var results = _ApplyDiaforesFilter(ProvoliSygkrisisMisthodosionResponse.Data, false, _diaforaFilters);
                //NO Διαφορά Filters
                results = _ApplyDiaforesFilter(results, true, _noDiaforaFilters);

                //Filters στους Εργαζόμενους που υπάρχουν και στους 2 υπολογισμούς
                results = _ApplyMonoFilter(results);


                SygkriseisMisthodosionItems = new ObservableCollection<SygkrisisMisthodosionItem>(results);
            }
        }

        /// <summary>
        /// Bound to the yes/no combo box; assigning it reruns the full filter pipeline with the
        /// current selections of both multi-selects.
        /// </summary>
        public bool? ErgazomenoiPouYparxounKai2Katastaseis
        {
            get { return _ErgazomenoiPouYparxounKai2Katastaseis; }
            set
            {
                _ErgazomenoiPouYparxounKai2Katastaseis = value;

                if (ProvoliSygkrisisMisthodosionResponse?.Data == null || !ProvoliSygkrisisMisthodosionResponse.Data.Any()) return;

                //Διαφορά Filters
                var results = _ApplyDiaforesFilter(ProvoliSygkrisisMisthodosionResponse.Data, false, _diaforaFilters);
                //NO Διαφορά Filters
                results = _ApplyDiaforesFilter(results, true, _noDiaforaFilters);

                //Filters στους Εργαζόμενους που υπάρχουν και στους 2 υπολογισμούς
                results = _ApplyMonoFilter(results);


                SygkriseisMisthodosionItems = new ObservableCollection<SygkrisisMisthodosionItem>(results);
            }
        }

        /// <summary>
        /// Returns a filtered copy and never changes the input list; when the flag is null the copy
        /// holds every input row.
        /// </summary>
        private List<SygkrisisMisthodosionItem> _ApplyMonoFilter(List<SygkrisisMisthodosionItem> input)
        {
            var results = new List<SygkrisisMisthodosionItem>(input);

            if (_ErgazomenoiPouYparxounKai2Katastaseis != null)
            {
                // Because the negated flag is compared, true keeps rows whose EinaiMonoApotelesma
                // is false and false keeps rows where it is true; for example, with the flag true,
                // a row found in only one calculation is dropped.
                results = results.Where(d => d.EinaiMonoApotelesma == (!_ErgazomenoiPouYparxounKai2Katastaseis)).ToList();
            }

            return results;
        }

        /// <summary>
        /// With noDiafora false, each selected category keeps rows whose difference is non-zero;
        /// with it true, rows whose difference is zero. Filters combine with AND: the list { 0, 1 }
        /// keeps only rows that differ in both the payable and the earnings. An empty list returns
        /// every row, and choosing the same category in both lists leaves nothing.
        /// </summary>
        private List<SygkrisisMisthodosionItem> _ApplyDiaforesFilter(List<SygkrisisMisthodosionItem> input, bool noDiafora, List<int> filters)
        {

            // Works on a copy so the caller's list, which can be the response data itself, is not
            // reordered or reduced.
            List<SygkrisisMisthodosionItem> results = new List<SygkrisisMisthodosionItem>(input);

            // Each pass narrows the result of the one before, so the order of the selections does
            // not change the final set.
            foreach (var filter in filters)
            {
                // An int that matches no case, such as 6, falls through the switch and leaves the
                // rows unchanged.
                switch ((DiaforesSygkrisisFilter)filter)
                {
                    case DiaforesSygkrisisFilter.DiaforaPliroteou:
                        results = noDiafora ? results.Where(d => d.DiaforaPliroteou == 0).ToList() : results.Where(d => d.DiaforaPliroteou != 0).ToList();
                        break;
                    case DiaforesSygkrisisFilter.DiaforaApodoxon:
                        results = noDiafora ? results.Where(d => d.DiaforaApodoxon == 0).ToList() : results.Where(d => d.DiaforaApodoxon != 0).ToList();
                        break;
                    case DiaforesSygkrisisFilter.DiaforaErgodotikon:
                        results = noDiafora ? results.Where(d => d.DiaforaErgodotikon == 0).ToList() : results.Where(d => d.DiaforaErgodotikon != 0).ToList();
                        break;
                    case DiaforesSygkrisisFilter.DiaforaKratiseon:
                        results = noDiafora ? results.Where(d => d.DiaforaKratiseon == 0).ToList() : results.Where(d => d.DiaforaKratiseon != 0).ToList();
                        break;
                    case DiaforesSygkrisisFilter.DiaforaDaneion:
                        results = noDiafora ? results.Where(d => d.DiaforaDaneion == 0).ToList() : results.Where(d => d.DiaforaDaneion != 0).ToList();
                        break;
                    case DiaforesSygkrisisFilter.DiaforaForon:
                        results = noDiafora ? results.Where(d => d.DiaforaForon == 0).ToList() : results.Where(d => d.DiaforaForon != 0).ToList();
                        break;
                }
            }

            return results;
        }

        /// <summary>
        /// Runs once when the component is created; IsLoading stays true until the fetch and the
        /// setting of the initial filters are done, so the render shows the loader and hides the
        /// filter controls meanwhile.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            IsLoading = true;
            // Copies the parameter list into the request, so later changes to the parameter do not
            // reach the request.
            _customFormRequest = new YpologismosMisthodosiasReportFormRequest()
            {
                YpologismosMisthodosiasIds = YpologismoiMisthodosiasGiaSygkrisi.ToList()
            };

            //Get Response των αποτελεσμάτων
            ProvoliSygkrisisMisthodosionResponse = await _ypologismosMisthodosiasHttpService.GetApotelesmataSygkrisisMisthodosion(_customFormRequest);

            //Start Value
            if (ProvoliSygkrisisMisthodosionResponse != null)
            {
                // The initial value shows every row unfiltered; the filter assignments below
                // replace it straight away when the data is not empty.
                SygkriseisMisthodosionItems = new ObservableCollection<SygkrisisMisthodosionItem>(ProvoliSygkrisisMisthodosionResponse.Data);
                // Adds calculation 1 before calculation 2, which is the order the header list
                // displays, labelled A and B.
                YpologismoiMisthSygkrisiInfo.Add(ProvoliSygkrisisMisthodosionResponse.YpologismosMithodosias1Id, ProvoliSygkrisisMisthodosionResponse.YpologismosMithodosias1Perigrafi);
                YpologismoiMisthSygkrisiInfo.Add(ProvoliSygkrisisMisthodosionResponse.YpologismosMithodosias2Id, ProvoliSygkrisisMisthodosionResponse.YpologismosMithodosias2Perigrafi);
            }
            // Must be set before the first render that shows the multi-selects, because
            // _AddDiaforesMultiSelect passes it to them as Data.
            DiaforesFiltersPairs = EnumHelper.GetDescriptionsList<DiaforesSygkrisisFilter>();
            //Initial Filter "Διαφορά στο Πληρωτέο"
            DiaforaFilters = new List<int> { 0 };
            // These assignments go through the setters, so each reruns the pipeline. The last one
            // fixes the final state: rows with a non-zero payable difference, no "no difference"
            // filter, and only employees present in both calculations.
            NoDiaforaFilters = new List<int>();
            // Assigned last so that the final pipeline run sees all three initial filter values.
            ErgazomenoiPouYparxounKai2Katastaseis = true;

            IsLoading = false;
        }

        /// <summary>
        /// Called by the eye button in a payable column; setting both ids makes the next render
        /// open the modal for that employee and calculation.
        /// </summary>
        public void OnYpologismosErgazomenouModalOpen(int ergazomenosId, int ypologismosId)
        {
            SelectedErgazomenosId = ergazomenosId;
            SelectedYpologismosMisthodosiasId = ypologismosId;
        }

        /// <summary>
        /// Passed to the modal as ModalClosed; clearing both ids removes the modal from the render
        /// tree on the next render.
        /// </summary>
        public void OnYpologismosErgazomenouModalClose()
        {
            SelectedErgazomenosId = null;
            SelectedYpologismosMisthodosiasId = null;
        }

        /// <summary>
        /// The tree is built by hand instead of from markup. The numbers passed as sequence are
        /// fixed literals so that the renderer can match frames between renders, and so they must
        /// not be computed from loop counters.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The Greek culture is used by the currency format "{0:C}" in every amount column, so
            // amounts show with that culture's currency symbol and separators no matter what the
            // current thread culture is.
            var cultureInfo = CultureInfo.GetCultureInfo("el-GR");

            // The card holds a header listing the compared calculations and a body holding the
            // loader, the filters and the grid or the empty-result notice.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card my-0");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header");
            builder.OpenComponent<EgFieldSet>(4);
            builder.AddAttribute(5, "Label", (object)"Μισθοδοσίες προς Σύγκριση");
            // The method group is converted to a RenderFragment, so the list of calculations is
            // built whenever the fieldset renders its Content.
            builder.AddAttribute(6, "Content", (RenderFragment)_BuildYpologismoiList);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "card-body");
            builder.OpenComponent<EgLoader>(22);
            builder.AddAttribute(23, "IsLoading", IsLoading);
            builder.CloseComponent();

            // Filter controls appear only after loading ends and only when the response has at
            // least one row; with an empty response only the notice below is shown.
            if (!IsLoading && ProvoliSygkrisisMisthodosionResponse != null && ProvoliSygkrisisMisthodosionResponse.Data.Any())
            {
                builder.OpenElement(24, "section");
                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "class", "d-flex");

                builder.OpenElement(27, "div");
                builder.AddAttribute(28, "class", "form-group");
                builder.AddMarkupContent(29, "<label>\r\n                            Έχει Διαφορά\r\n                        </label>\r\n                        ");
                // The setter lambda assigns through the property, so a change in the control runs
                // the filter pipeline, and the EventCallback bound to this component then
                // re-renders it.
                _AddDiaforesMultiSelect(builder, DiaforaFilters, value => DiaforaFilters = value, () => DiaforaFilters);
                builder.CloseElement();

                builder.OpenElement(42, "div");
                builder.AddAttribute(43, "class", "form-group ml-2");
                builder.AddMarkupContent(44, "<label>\r\n                            Δεν Έχει Διαφορά\r\n                        </label>\r\n                        ");
                _AddDiaforesMultiSelect(builder, NoDiaforaFilters, value => NoDiaforaFilters = value, () => NoDiaforaFilters);
                builder.CloseElement();

                builder.OpenElement(57, "div");
                builder.AddAttribute(58, "class", "form-group ml-2");
                builder.AddMarkupContent(59, "<label>\r\n                            Εργαζόμενοι που υπάρχουν και στις 2 καταστάσεις\r\n                        </label>\r\n                        ");
                // The combo box's value type is bool?, so clearing it sets the property to null
                // and turns off the both-calculations filter.
                builder.OpenComponent<TelerikComboBox<Pair<bool, string>, bool?>>(60);
                builder.AddAttribute(61, "Class", (object)"w-100");
                builder.AddAttribute(62, "Filterable", true);
                builder.AddAttribute(63, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(64, "Data", UIUtils.YesNoPairs);
                builder.AddAttribute(65, "Placeholder", (object)"Επιλογή...");
                builder.AddAttribute(66, "ValueField", (object)"Key");
                builder.AddAttribute(67, "TextField", (object)"Value");
                builder.AddAttribute(68, "Value", ErgazomenoiPouYparxounKai2Katastaseis);
                // Assigning through the property setter reruns the filters; creating the callback
                // with this as receiver re-renders the component after the assignment.
                builder.AddAttribute(69, "ValueChanged", EventCallback.Factory.Create<bool?>(this, value => ErgazomenoiPouYparxounKai2Katastaseis = value));
                builder.AddAttribute(70, "ValueExpression", (Expression<Func<bool?>>)(() => ErgazomenoiPouYparxounKai2Katastaseis));
                builder.CloseComponent();
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
            }

            // The grid shows whenever the filtered collection has rows, whether or not loading has
            // finished.
            if (SygkriseisMisthodosionItems != null && SygkriseisMisthodosionItems.Any())
            {
                builder.OpenComponent<EgDataTable<SygkrisisMisthodosionItem>>(71);
                builder.AddAttribute(72, "Class", (object)"table-rows-sm");
                builder.AddAttribute(73, "Pageable", true);
                builder.AddAttribute(74, "SelectedPageSize", 25);
                builder.AddAttribute(75, "GetDataFromBackend", false);
                builder.AddAttribute(76, "ExcelExportEnabled", true);
                // The file name is computed at each render from the current clock ticks, so
                // exports made after different renders get different names.
                builder.AddAttribute(77, "ExcelExportFileName", (object)$"sygkrisiMisthodosion_{DateTime.Now.Ticks}");
                // Bound to the collection instance the filter setters replace, so filtering alone
                // changes which rows the grid shows; GetDataFromBackend false keeps paging in
                // memory.
                builder.AddAttribute(78, "GridObservableData", SygkriseisMisthodosionItems);
                // The lambda captures the culture created above so every column template formats
                // amounts the same way.
                builder.AddAttribute(79, "GridColumnsFragment", (RenderFragment)(columnsBuilder => _BuildGridColumns(columnsBuilder, cultureInfo)));
                builder.CloseComponent();
            }
            else if (!IsLoading)
            {
                // Also shown when filters remove every row, not only when the comparison itself
                // returned no rows.
                builder.AddMarkupContent(278, "<div class=\"alert alert-warning d-flex align-items-center justify-content-center my-3\" role=\"alert\"><i class=\"fas fa-exclamation-circle fa-3x mr-1\"></i>\r\n                <span>\r\n                    Δε βρέθηκαν διαφορές στα ποσά Μισθοδοσιών\r\n                </span></div>");
            }

            builder.CloseElement();
            builder.CloseElement();

            // Both ids are required because the child content reads .Value on each; without the
            // guard, reading .Value on a null id would throw.
            if (SelectedErgazomenosId.HasValue && SelectedYpologismosMisthodosiasId.HasValue)
            {
                builder.OpenComponent<Modal>(279);
                builder.AddAttribute(280, "FixedWidth", (object)"90%");
                builder.AddAttribute(281, "Title", (object)"Υπολογισμός Μισθοδοσίας Εργαζομένου");
                // Always true inside this block; the modal's lifetime is set by whether this
                // branch renders at all.
                builder.AddAttribute(282, "IsOpen", SelectedErgazomenosId.HasValue);
                // The modal's bool argument is ignored; the method with no parameters is wrapped
                // as the callback and clears the selection.
                builder.AddAttribute(283, "ModalClosed", EventCallback.Factory.Create<bool>(this, OnYpologismosErgazomenouModalClose));
                builder.AddAttribute(284, "ChildContent", (RenderFragment)(modalBuilder =>
                {
                    modalBuilder.OpenComponent<YMErgazomenos>(285);
                    modalBuilder.AddAttribute(286, "IsAnadromikoView", false);
                    modalBuilder.AddAttribute(287, "IsMyMisthodosiaView", false);
                    modalBuilder.AddAttribute(288, "ErgazomenosId", SelectedErgazomenosId.Value);
                    modalBuilder.AddAttribute(289, "YpologismosId", SelectedYpologismosMisthodosiasId.Value);
                    modalBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }
        }

        //Λίστα με τους Υπολογισμούς Μισθοδοσίας που συγκρίνονται
        private void _BuildYpologismoiList(RenderTreeBuilder builder)
        {
            // An ordered list of type "A" labels the entries A, B, matching the "Ποσά Α." and
            // "Ποσά B." column groups of the grid.
            builder.OpenElement(7, "ol");
            builder.AddAttribute(8, "type", "A");
            // The same sequence numbers repeat on each pass through the loop; that is allowed
            // because each li is a sibling built from the same code position.
            foreach (var info in YpologismoiMisthSygkrisiInfo)
            {
                builder.OpenElement(9, "li");
                builder.AddContent(10, info.Value);
                builder.AddMarkupContent(11, "\r\n                            ");
                builder.OpenElement(12, "a");
                builder.AddAttribute(13, "class", "btn btn-info btn-sm mb-0 ml-1 text-light");
                builder.AddAttribute(14, "style", "margin-bottom: 0.15rem !important;padding: 0 0.25rem;");
                // Each entry links by id to that calculation's own page, opened in a new browser
                // tab.
                builder.AddAttribute(15, "href", $"/m/ypologismoi-misthodosias/{info.Key}");
                builder.AddAttribute(16, "target", "_blank");
                builder.AddAttribute(17, "title", "Μετάβαση στον Υπολογισμό");
                builder.AddMarkupContent(18, "<i class=\"fas fa-directions\"></i>");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Both multi-selects are built by this method, so they share sequence numbers 30 to 40,
        /// and each call sits inside its own div. The getter expression is passed as
        /// ValueExpression, and the setter, wrapped in an EventCallback, is called with the list of
        /// chosen Key values.
        /// </summary>
        private void _AddDiaforesMultiSelect(RenderTreeBuilder builder, List<int> value, Action<List<int>> setValue, Expression<Func<List<int>>> valueExpression)
        {
            builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(30);
            builder.AddAttribute(31, "Class", (object)"w-100");
            builder.AddAttribute(32, "Filterable", true);
            builder.AddAttribute(33, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(34, "Data", DiaforesFiltersPairs);
            builder.AddAttribute(35, "Placeholder", (object)"Πολλαπλή Επιλογή...");
            builder.AddAttribute(36, "ValueField", (object)"Key");
            builder.AddAttribute(37, "TextField", (object)"Value");
            // The current list is passed as Value; the control reports changes only through
            // ValueChanged, which replaces the whole list through the setter.
            builder.AddAttribute(38, "Value", value);
            builder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, setValue));
            builder.AddAttribute(40, "ValueExpression", valueExpression);
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds a fixed employee column followed by three grouped columns, first calculation
        /// amounts, then second calculation amounts, then differences. Each group gives its
        /// sub-columns starting sequences spaced apart so that the ranges used by the helper
        /// methods do not overlap.
        /// </summary>
        private void _BuildGridColumns(RenderTreeBuilder builder, CultureInfo cultureInfo)
        {
            builder.OpenComponent<GridColumn>(80);
            builder.AddAttribute(81, "Title", (object)"Εργαζόμενος");
            builder.AddAttribute(82, "Field", (object)"ErgazomenosPerigrafi");
            builder.AddAttribute(83, "Width", (object)"250px");
            // The grid hands each row as object, so it is cast back to SygkrisisMisthodosionItem
            // before its id and description are read.
            builder.AddAttribute(84, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var item = context as SygkrisisMisthodosionItem;
                templateBuilder.OpenComponent<ErgazomenosNavigation>(85);
                templateBuilder.AddAttribute(86, "ErgazomenosId", (int?)item.ErgazomenosId);
                templateBuilder.AddAttribute(87, "Text", (object)item.ErgazomenosPerigrafi);
                templateBuilder.AddAttribute(88, "IsMisthodosia", true);
                templateBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            //Ποσά Υπολογισμού Α
            builder.OpenComponent<GridColumn>(90);
            // Amount columns take 9 sequence numbers each (93, 102, 111, 120, 129), since
            // _AddPosoColumn uses sequence through sequence+7. The payable column at 138 uses up
            // to 154, so the next group starts at 156.
            builder.AddAttribute(91, "Title", (object)"Ποσά Α.");
            builder.AddAttribute(92, "Columns", (RenderFragment)(columnsBuilder =>
            {
                _AddPosoColumn(columnsBuilder, 93, "YpologismosMithodosiasErgazomenos1Apodoxes", "Αποδοχές", "70px", d => d.YpologismosMithodosiasErgazomenos1Apodoxes, cultureInfo);
                _AddPosoColumn(columnsBuilder, 102, "YpologismosMithodosiasErgazomenos1Ergodotikes", "Εργοδοτικές", "70px", d => d.YpologismosMithodosiasErgazomenos1Ergodotikes, cultureInfo);
                _AddPosoColumn(columnsBuilder, 111, "YpologismosMithodosiasErgazomenos1Kratiseis", "Κρατήσεις", "70px", d => d.YpologismosMithodosiasErgazomenos1Kratiseis, cultureInfo);
                _AddPosoColumn(columnsBuilder, 120, "YpologismosMithodosiasErgazomenos1Daneia", "Δάνεια", "70px", d => d.YpologismosMithodosiasErgazomenos1Daneia, cultureInfo);
                _AddPosoColumn(columnsBuilder, 129, "YpologismosMithodosiasErgazomenos1Foroi", "Φόροι", "70px", d => d.YpologismosMithodosiasErgazomenos1Foroi, cultureInfo);
                // The calculation id is passed as a function rather than a value, so it is read
                // from the response when the button is clicked.
                _AddPliroteoColumn(columnsBuilder, 138, "YpologismosMithodosiasErgazomenos1Pliroteo", d => d.YpologismosMithodosiasErgazomenos1Pliroteo,
                    () => ProvoliSygkrisisMisthodosionResponse.YpologismosMithodosias1Id, cultureInfo);
            }));
            builder.CloseComponent();

            //Ποσά Υπολογισμού Β
            builder.OpenComponent<GridColumn>(156);
            builder.AddAttribute(157, "Title", (object)"Ποσά B.");
            builder.AddAttribute(158, "Columns", (RenderFragment)(columnsBuilder =>
            {
                _AddPosoColumn(columnsBuilder, 159, "YpologismosMithodosiasErgazomenos2Apodoxes", "Αποδοχές", "70px", d => d.YpologismosMithodosiasErgazomenos2Apodoxes, cultureInfo);
                _AddPosoColumn(columnsBuilder, 168, "YpologismosMithodosiasErgazomenos2Ergodotikes", "Εργοδοτικές", "70px", d => d.YpologismosMithodosiasErgazomenos2Ergodotikes, cultureInfo);
                _AddPosoColumn(columnsBuilder, 177, "YpologismosMithodosiasErgazomenos2Kratiseis", "Κρατήσεις", "70px", d => d.YpologismosMithodosiasErgazomenos2Kratiseis, cultureInfo);
                _AddPosoColumn(columnsBuilder, 186, "YpologismosMithodosiasErgazomenos2Daneia", "Δάνεια", "70px", d => d.YpologismosMithodosiasErgazomenos2Daneia, cultureInfo);
                _AddPosoColumn(columnsBuilder, 195, "YpologismosMithodosiasErgazomenos2Foroi", "Φόροι", "70px", d => d.YpologismosMithodosiasErgazomenos2Foroi, cultureInfo);
                _AddPliroteoColumn(columnsBuilder, 204, "YpologismosMithodosiasErgazomenos2Pliroteo", d => d.YpologismosMithodosiasErgazomenos2Pliroteo,
                    () => ProvoliSygkrisisMisthodosionResponse.YpologismosMithodosias2Id, cultureInfo);
            }));
            builder.CloseComponent();

            //Ποσά Διαφορών
            builder.OpenComponent<GridColumn>(222);
            builder.AddAttribute(223, "Title", (object)"Ποσά Διαφορών");
            builder.AddAttribute(224, "Columns", (RenderFragment)(columnsBuilder =>
            {
                // Differences are shown for the same five categories as the filters plus the
                // payable, and each column reads the property that the matching filter case tests.
                _AddPosoColumn(columnsBuilder, 225, "DiaforaApodoxon", "Αποδοχές", "70px", d => d.DiaforaApodoxon, cultureInfo);
                _AddPosoColumn(columnsBuilder, 234, "DiaforaErgodotikon", "Εργοδοτικές", "70px", d => d.DiaforaErgodotikon, cultureInfo);
                _AddPosoColumn(columnsBuilder, 243, "DiaforaKratiseon", "Κρατήσεις", "70px", d => d.DiaforaKratiseon, cultureInfo);
                _AddPosoColumn(columnsBuilder, 252, "DiaforaDaneion", "Δάνεια", "70px", d => d.DiaforaDaneion, cultureInfo);
                _AddPosoColumn(columnsBuilder, 261, "DiaforaForon", "Φόροι", "70px", d => d.DiaforaForon, cultureInfo);
                // The payable difference has no eye button because there is no calculation to open
                // for a difference; it only gets the wider 90px width.
                _AddPosoColumn(columnsBuilder, 270, "DiaforaPliroteou", "Πληρωτέο", "90px", d => d.DiaforaPliroteou, cultureInfo);
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Adds one right-aligned currency column. It takes the block sequence..sequence+7, so
        /// callers must space their starting numbers at least 8 apart; the poso delegate returns
        /// the amount boxed as object so one helper serves every numeric field.
        /// </summary>
        private void _AddPosoColumn(RenderTreeBuilder builder, int sequence, string field, string title, string width, Func<SygkrisisMisthodosionItem, object> poso, CultureInfo cultureInfo)
        {
            builder.OpenComponent<GridColumn>(sequence);
            builder.AddAttribute(sequence + 1, "Field", (object)field);
            builder.AddAttribute(sequence + 2, "Title", (object)title);
            builder.AddAttribute(sequence + 3, "Width", (object)width);
            // The template closure captures sequence, poso and cultureInfo, so each column keeps
            // its own values even though the same helper builds them all.
            builder.AddAttribute(sequence + 4, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var item = context as SygkrisisMisthodosionItem;
                templateBuilder.OpenElement(sequence + 5, "div");
                templateBuilder.AddAttribute(sequence + 6, "class", "text-right");
                // The format is applied to the boxed amount; a numeric value is shown as currency
                // in the Greek culture, for example 1234.5 as 1.234,50 with the currency symbol.
                templateBuilder.AddContent(sequence + 7, string.Format(cultureInfo, "{0:C}", poso(item)));
                templateBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }

        //Στήλη Πληρωτέου με κουμπί Προβολής του Υπολογισμού του Εργαζομένου
        private void _AddPliroteoColumn(RenderTreeBuilder builder, int sequence, string field, Func<SygkrisisMisthodosionItem, object> pliroteo, Func<int> ypologismosId, CultureInfo cultureInfo)
        {
            // Uses sequence..sequence+16, with sequence+13 unused; callers therefore leave 18
            // numbers for this column, as 138 to 156 and 204 to 222 do.
            builder.OpenComponent<GridColumn>(sequence);
            builder.AddAttribute(sequence + 1, "Field", (object)field);
            builder.AddAttribute(sequence + 2, "Title", (object)"Πληρωτέο");
            builder.AddAttribute(sequence + 3, "Width", (object)"90px");
            // Each cell holds an eye button that opens the employee's calculation, followed by the
            // right-aligned payable amount.
            builder.AddAttribute(sequence + 4, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var item = context as SygkrisisMisthodosionItem;
                templateBuilder.OpenElement(sequence + 5, "div");
                templateBuilder.AddAttribute(sequence + 6, "class", "d-flex align-items-center justify-content-between");
                templateBuilder.OpenElement(sequence + 7, "button");
                templateBuilder.AddAttribute(sequence + 8, "class", "btn btn-info btn-sm mb-0 ml-1 text-light");
                templateBuilder.AddAttribute(sequence + 9, "style", "margin-bottom: 0.15rem !important;padding: 0 0.25rem;");
                // The row and the id function are captured per cell, so a click opens the modal
                // for that row's employee in the calculation whose group the column belongs to.
                templateBuilder.AddAttribute(sequence + 10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnYpologismosErgazomenouModalOpen(item.ErgazomenosId, ypologismosId())));
                templateBuilder.AddAttribute(sequence + 11, "title", "Προβολή Υπολογισμού Εργαζομένου");
                templateBuilder.AddMarkupContent(sequence + 12, "<i class=\"far fa-eye\"></i>");
                templateBuilder.CloseElement();
                // The amount sits in its own div so the flex container can push the button to the
                // left and the amount to the right.
                templateBuilder.OpenElement(sequence + 14, "div");
                templateBuilder.AddAttribute(sequence + 15, "class", "text-right");
                // Formatted like the other amount columns, with the culture passed in from
                // BuildRenderTree.
                templateBuilder.AddContent(sequence + 16, string.Format(cultureInfo, "{0:C}", pliroteo(item)));
                templateBuilder.CloseElement();
                templateBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
