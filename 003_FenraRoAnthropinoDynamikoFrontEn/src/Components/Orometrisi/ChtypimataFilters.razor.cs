/*
 * Builds a filter card in C# (no Razor markup) for listing punches: organisational unit, terminal,
 * card number, From/To dates, punch type, two yes/no flags and employment relation, plus an
 * actions menu and a reports menu. Most inputs read their current value from the SubsetRequest
 * parameter through FilterHelper and report changes to the parent through FilterChanged, so the
 * parent owns the filter state. The card-number and date setters also write straight into
 * SubsetRequest, while the other setters only raise FilterChanged. Option lists are loaded once in
 * OnInitializedAsync. IsSettingUpFilters is bound both ways with the parent and the organogramma
 * child, and it drives the loader.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using OrganogrammaFiltersComponent = FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls.OrganogrammaFilters;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orometrisi
{
    /// <summary>
    /// Blazor applies a Layout attribute only when the component is rendered as a routed page.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    public class ChtypimataFilters : ComponentBase
    {
        #region Parameters

        /// <summary>
        /// Raised with one name/value pair each time a single input changes. Getters read back from
        /// SubsetRequest, so a value sent here shows in its input only after the parent has applied
        /// it to SubsetRequest and passed it down again.
        /// </summary>
        [Parameter]
        public EventCallback<PropertyFilter> FilterChanged { get; set; }

        /// <summary>
        /// Never raised by this class itself. It is handed unchanged to the organogramma child,
        /// which can report several filters at once.
        /// </summary>
        [Parameter]
        public EventCallback<PropertyFilter[]> FiltersChanged { get; set; }

        /// <summary>
        /// Backing store for every filter getter below. The card-number, From and To setters also
        /// write into it directly.
        /// </summary>
        [Parameter]
        public SubsetRequest SubsetRequest { get; set; }

        private bool _isSettingUpFilters = false;
        [Parameter]
        public bool IsSettingUpFilters
        {
            get { return _isSettingUpFilters; }
            set
            {
                // Returning on an unchanged value stops the two-way binding from echoing the same
                // value back and forth between parent and child.
                if (_isSettingUpFilters == value)
                {
                    return;
                }
                _isSettingUpFilters = value;
                // The callback is not awaited, so the setter returns before the parent's handler
                // has finished.
                IsSettingUpFiltersChanged.InvokeAsync(_isSettingUpFilters);
            }
        }

        [Parameter]
        public EventCallback<bool> IsSettingUpFiltersChanged { get; set; }

        [Parameter]
        public EventCallback AnaktisiClicked { get; set; }

        [Parameter]
        public EventCallback SygxronismosKartonErgazomenonClicked { get; set; }

        #endregion

        /// <summary>
        /// Supplies the option lists for the terminal, punch-type and employment-relation inputs.
        /// </summary>
        [Inject] private PairsProsopikoHttpService _pairsHttpService { get; set; }

        public List<Pair<int, string>> TermatikaOrometrisisPairs { get; set; }

        public List<Pair<int, string>> EidiChtypimatosPairs { get; set; }

        /// <summary>
        /// Starts as an empty list so the employment-relation multiselect has a list even before
        /// OnInitializedAsync has loaded it. The other option lists stay null until their call
        /// returns.
        /// </summary>
        public List<Pair<int, string>> ErgasiakesScheseisPairs { get; set; } = new();
        /// <summary>
        /// Kept locally rather than read from SubsetRequest, unlike the other filters. It is null
        /// until OnMultiselectChanged first runs, so a value placed in SubsetRequest by other code
        /// is not reflected here.
        /// </summary>
        public List<int> ErgasiakesScheseisIds { get; set; }

        /// <summary>
        /// Passed to the organogramma child as its SelectedFilters. A new instance is created on
        /// initialisation.
        /// </summary>
        public OrganogrammaFiltersDto OrganogrammaFilters { get; set; }

        #region Filters

        public string? ArithmosKartas
        {
            // The key "arithmosKartas" must match the name sent by the textbox's OnChange handler
            // in BuildRenderTree, so both paths address one filter.
            get => FilterHelper.GetFilterSingle<string>(SubsetRequest, "arithmosKartas");
            // Writes into SubsetRequest without notifying the parent. The textbox's OnChange
            // handler is what raises FilterChanged.
            set => FilterHelper.SetFilter(SubsetRequest, "arithmosKartas", value);
        }

        public List<int>? TermatikaOrometrisisIds
        {
            get => FilterHelper.GetFilterList<int>(SubsetRequest, "termatikaOrometrisisIds");
            // Nothing is stored here. The list is turned into a filter value and sent to the
            // parent, and the getter shows it once SubsetRequest carries it.
            set => FilterChanged.InvokeAsync(new(
                "termatikaOrometrisisIds",
                value.EnumerableToPropertyFilterValue()
            ));
        }

        public int? EidosEggrafisOras
        {
            get => FilterHelper.GetFilterSingle<int?>(SubsetRequest, "eidosEggrafisOras");
            // Null clears the filter by sending a null value. A selection of 3 is sent as the text
            // "3".
            set => FilterChanged.InvokeAsync(new(
                "eidosEggrafisOras", value.HasValue ? value.ToString() : null
            ));
        }

        public DateTime? Apo
        {
            get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, nameof(Apo));
            // The "s" format gives yyyy-MM-ddTHH:mm:ss with no offset, which is the same text that
            // OnDateFilterChanged sends. nameof(Apo) gives the key "Apo", which is also what the
            // picker's OnChange passes.
            set => FilterHelper.SetFilter(SubsetRequest, nameof(Apo),
                value.HasValue ? value.Value.ToString("s") : null);
        }

        public DateTime? Eos
        {
            get => FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, nameof(Eos));
            // Same as Apo, with the key "Eos".
            set => FilterHelper.SetFilter(SubsetRequest, nameof(Eos),
                value.HasValue ? value.Value.ToString("s") : null);
        }

        public bool? MiAntistoixismenesKartes
        {
            get => FilterHelper.GetFilterSingle<bool?>(SubsetRequest, "miAntistoixismenesKartes");
            // Nullable bool ToString gives "True" or "False", and an empty string when there is no
            // value, so clearing sends an empty string rather than null, unlike EidosEggrafisOras.
            set => FilterChanged.InvokeAsync(new("miAntistoixismenesKartes",
                value.ToString()));
        }

        public bool? ChtypimataSeLathosTermatiko
        {
            get => FilterHelper.GetFilterSingle<bool?>(SubsetRequest, "chtypimataSeLathosTermatiko");
            // Same conversion as MiAntistoixismenesKartes: "True", "False", or an empty string
            // when cleared.
            set => FilterChanged.InvokeAsync(new("chtypimataSeLathosTermatiko", value.ToString()));
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Rebuilt on every read, so each render gets new items. Both handlers only forward to
        /// parent callbacks, and the parent does the work.
        /// </summary>
        List<ActionMenuItem>? Actions =>
            new()
            {
                new ActionMenuItem()
                {
                    Section = "Συγχρονισμός Χτυπημάτων χωρίς Εργαζόμενο",
                    OnItemClicked = async (o) => await SygxronismosKartonErgazomenonClicked.InvokeAsync()
                },
                new ActionMenuItem()
                {
                    Section = "Ανάκτηση Χτυπημάτων",
                    OnItemClicked = async (o) => await AnaktisiClicked.InvokeAsync()
                }
            };

        /// <summary>
        /// The first report uses ReportMenuItem defaults. The second is sent without POST and first
        /// opens the hour/day form, so its request carries that form's input as well as the
        /// SubsetRequest passed to ReportsHandler.
        /// </summary>
        List<ReportMenuItem>? Reports =>
            new List<ReportMenuItem>()
            {
                new ReportMenuItem()
                {
                    Section = "Εκτύπωση Λίστας Χτυπημάτων Ωρομέτρησης",
                    Page = "/ProsopikoViewReports/ReportChtypimataList",
                },
                new()
                {
                    Section = "Εκτύπωση Λίστας Παρουσιών σε Συγκεκριμέμη Ημέρα και Ώρα",
                    Page = "/ProsopikoViewReports/ReportParousiesApoChtypimataSeSygkekrimeniOraList",
                    IsPostRequest = false,
                    PreSendModal = ReportPreSendModalComponentType.OraHmeraForm
                }
            };

        #endregion

        /// <summary>
        /// The three service calls run one after another. Blazor renders once at the first
        /// incomplete await, so the inputs can first render with null Data and are filled on later
        /// renders.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            // Set before any await, so the very first render already passes a non-null
            // SelectedFilters to the organogramma child.
            OrganogrammaFilters = new OrganogrammaFiltersDto();

            TermatikaOrometrisisPairs = await _pairsHttpService.GetTermatika();

            EidiChtypimatosPairs = await _pairsHttpService.GetEnumPairs("EidosEggrafisOras");

            ErgasiakesScheseisPairs = await _pairsHttpService.GetEnumPairs("SchesiErgasias");
        }

        /// <summary>
        /// Uses the same "s" format as the Apo and Eos setters, so the value sent to the parent
        /// matches what is stored in SubsetRequest. A null date sends null, which clears the
        /// filter.
        /// </summary>
        async Task OnDateFilterChanged(string propertyName, DateTime? dateValue) =>
            await FilterChanged.InvokeAsync(new(propertyName, dateValue?.ToString("s")));

        /// <summary>
        /// Handles only "ergasiakesScheseis"; any other field name does nothing. The values are
        /// copied into a new list, so the stored ids do not depend on the caller's enumerable.
        /// </summary>
        public async Task OnMultiselectChanged(IEnumerable<int> newValues, string fieldName)
        {
            if (fieldName == "ergasiakesScheseis")
            {
                ErgasiakesScheseisIds = new List<int>(newValues);

                await FilterChanged.InvokeAsync(new("ergasiakesScheseis",
                    ErgasiakesScheseisIds.EnumerableToPropertyFilterValue()));
                return;
            }
        }

        /// <summary>
        /// Sequence numbers are fixed literals that rise in source order. Blazor diffs renders by
        /// them, so conditional blocks such as the asterisks and the reports handler must keep
        /// their numbers. New content needs new numbers, never numbers computed at run time.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card mt-0 mb-0");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header text-light gradient-header d-flex align-items-center justify-content-between");
            builder.AddMarkupContent(4, "<h4 class=\"card-title d-flex align-items-center\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4>");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "d-flex align-items-center justify-content-between");
            builder.OpenComponent<ActionsHandler>(7);
            builder.AddAttribute(8, "Actions", Actions);
            builder.CloseComponent();
            if (Reports != null)
            {
                // Receives SubsetRequest, so the reports are built from the current filters.
                builder.OpenComponent<ReportsHandler<ParousiesFormRequest>>(9);
                builder.AddAttribute(10, "ReportItems", Reports);
                builder.AddAttribute(11, "SubsetRequest", SubsetRequest);
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "card-body");
            // Shows the loader while IsSettingUpFilters is true, meaning while the organogramma
            // child reports that it is still being set up.
            builder.OpenComponent<EgLoader>(14);
            builder.AddAttribute(15, "IsLoading", IsSettingUpFilters);
            builder.CloseComponent();

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "row");

            // Organisational unit
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "form-group col-md-8");
            builder.OpenComponent<OrganogrammaFiltersComponent>(20);
            // Forwards the child's single-filter and multi-filter events straight to this
            // component's parent callbacks.
            builder.AddAttribute(21, "FilterChanged", EventCallback.Factory.Create<PropertyFilter>(this, FilterChanged));
            builder.AddAttribute(22, "FiltersChanged", EventCallback.Factory.Create<PropertyFilter[]>(this, FiltersChanged));
            builder.AddAttribute(23, "SelectedFilters", OrganogrammaFilters);
            builder.AddAttribute(24, "IsTheseisVisible", false);
            builder.AddAttribute(25, "FiltersAccessRegion", FiltersAccessRegion.Orometrisi);
            builder.AddAttribute(26, "IsSettingUpComponent", IsSettingUpFilters);
            // The child's setup state goes through the IsSettingUpFilters setter, which both
            // updates the loader and notifies the parent.
            builder.AddAttribute(27, "IsSettingUpComponentChanged",
                EventCallback.Factory.Create<bool>(this, value => IsSettingUpFilters = value));
            builder.CloseComponent();
            builder.CloseElement();

            // Terminal
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "form-group col-md-2");
            builder.AddMarkupContent(30, "<label>Τερματικό</label>");
            builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(31);
            builder.AddAttribute(32, "Class", "w-100");
            builder.AddAttribute(33, "Filterable", true);
            builder.AddAttribute(34, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(35, "AutoClose", false);
            builder.AddAttribute(36, "Data", TermatikaOrometrisisPairs);
            builder.AddAttribute(37, "ValueField", "Key");
            builder.AddAttribute(38, "TextField", "Value");
            builder.AddAttribute(39, "Placeholder", "Επιλογή...");
            builder.AddAttribute(40, "ClearButton", true);
            // Value comes from SubsetRequest, while ValueChanged only notifies the parent. A
            // selection therefore stays visible only once the parent has applied it.
            builder.AddAttribute(41, "Value", TermatikaOrometrisisIds);
            builder.AddAttribute(42, "ValueChanged",
                EventCallback.Factory.Create<List<int>>(this, value => TermatikaOrometrisisIds = value));
            builder.AddAttribute(43, "ValueExpression", (Expression<Func<List<int>>>)(() => TermatikaOrometrisisIds));
            builder.CloseComponent();
            builder.CloseElement();

            // Card number
            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "form-group col-md-2 d-flex flex-column");
            builder.AddMarkupContent(46, "<label>Αριθμός Κάρτας</label>");
            builder.OpenComponent<TelerikTextBox>(47);
            builder.AddAttribute(48, "Class", "w-100");
            builder.AddAttribute(49, "Name", "arithmosKartas");
            // OnChange sends the typed text to the parent. e?.ToString() turns a missing value
            // into null rather than throwing.
            builder.AddAttribute(50, "OnChange", EventCallback.Factory.Create<object>(this,
                async e => await FilterChanged.InvokeAsync(new("arithmosKartas", e?.ToString()))));
            builder.AddAttribute(51, "Value", ArithmosKartas);
            // ValueChanged keeps SubsetRequest in step with the text locally. The parent learns of
            // it only through OnChange.
            builder.AddAttribute(52, "ValueChanged",
                EventCallback.Factory.Create<string>(this, value => ArithmosKartas = value));
            builder.AddAttribute(53, "ValueExpression", (Expression<Func<string>>)(() => ArithmosKartas));
            builder.CloseComponent();
            builder.CloseElement();

            // From
            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "form-group col-md-2 d-flex flex-column w-100");
            builder.OpenElement(56, "label");
            builder.AddMarkupContent(57, "Από ");
            // The red asterisk appears only while no From date is set. It is a visual marker and
            // does not stop anything from running.
            if (!Apo.HasValue)
            {
                builder.AddMarkupContent(58, "<span class=\"text-danger\" style=\"font-size:1.2rem;\"><b>*</b></span>");
            }
            builder.CloseElement();
            builder.OpenComponent<TelerikDateTimePicker<DateTime?>>(59);
            builder.AddAttribute(60, "Format", "d/M/yyyy HH:mm:ss");
            builder.AddAttribute(61, "Class", "w-100");
            // The object is cast with as, so anything that is not a DateTime? becomes null and the
            // From filter is cleared.
            builder.AddAttribute(62, "OnChange", EventCallback.Factory.Create<object>(this,
                async e => await OnDateFilterChanged("Apo", e as DateTime?)));
            builder.AddAttribute(63, "Value", Apo);
            // Writes the date into SubsetRequest through the Apo setter. OnChange is what then
            // notifies the parent.
            builder.AddAttribute(64, "ValueChanged",
                EventCallback.Factory.Create<DateTime?>(this, value => Apo = value));
            builder.AddAttribute(65, "ValueExpression", (Expression<Func<DateTime?>>)(() => Apo));
            builder.CloseComponent();
            builder.CloseElement();

            // To
            builder.OpenElement(66, "div");
            builder.AddAttribute(67, "class", "form-group col-md-2 d-flex flex-column w-100");
            builder.OpenElement(68, "label");
            builder.AddMarkupContent(69, "Εως ");
            // Same marker as for From, shown while no To date is set.
            if (!Eos.HasValue)
            {
                builder.AddMarkupContent(70, "<span class=\"text-danger\" style=\"font-size:1.2rem;\"><b>*</b></span>");
            }
            builder.CloseElement();
            builder.OpenComponent<TelerikDateTimePicker<DateTime?>>(71);
            builder.AddAttribute(72, "Format", "d/M/yyyy HH:mm:ss");
            builder.AddAttribute(73, "Class", "w-100");
            // Same cast as for From: a non-DateTime value clears the To filter.
            builder.AddAttribute(74, "OnChange", EventCallback.Factory.Create<object>(this,
                async e => await OnDateFilterChanged("Eos", e as DateTime?)));
            builder.AddAttribute(75, "Value", Eos);
            builder.AddAttribute(76, "ValueChanged",
                EventCallback.Factory.Create<DateTime?>(this, value => Eos = value));
            builder.AddAttribute(77, "ValueExpression", (Expression<Func<DateTime?>>)(() => Eos));
            builder.CloseComponent();
            builder.CloseElement();

            // Punch type
            builder.OpenElement(78, "div");
            builder.AddAttribute(79, "class", "form-group col-md-2");
            builder.AddMarkupContent(80, "<label>Είδος Χτυπήματος</label>");
            // The value type is int?, so clearing the combo box passes null to EidosEggrafisOras
            // and the filter is removed.
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(81);
            builder.AddAttribute(82, "Class", "w-100");
            builder.AddAttribute(83, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(84, "Filterable", true);
            builder.AddAttribute(85, "Data", EidiChtypimatosPairs);
            builder.AddAttribute(86, "Placeholder", "Επιλογή...");
            builder.AddAttribute(87, "ValueField", "Key");
            builder.AddAttribute(88, "TextField", "Value");
            builder.AddAttribute(89, "Value", EidosEggrafisOras);
            builder.AddAttribute(90, "ValueChanged",
                EventCallback.Factory.Create<int?>(this, value => EidosEggrafisOras = value));
            builder.AddAttribute(91, "ValueExpression", (Expression<Func<int?>>)(() => EidosEggrafisOras));
            builder.CloseComponent();
            builder.CloseElement();

            // Unmatched cards
            builder.OpenElement(92, "div");
            builder.AddAttribute(93, "class", "form-group col-md-2 d-flex flex-column w-100");
            builder.AddMarkupContent(94, "<label>Μη αντιστοιχισμένες Κάρτες</label>");
            builder.OpenComponent<TelerikComboBox<Pair<bool, string>, bool?>>(95);
            builder.AddAttribute(96, "Class", "w-100");
            builder.AddAttribute(97, "FilterOperator", StringFilterOperator.Contains);
            // YesNoPairs supplies the bool keys that map onto the bool? value of this filter.
            builder.AddAttribute(98, "Data", UIUtils.YesNoPairs);
            builder.AddAttribute(99, "Placeholder", "Επιλογή...");
            builder.AddAttribute(100, "ValueField", "Key");
            builder.AddAttribute(101, "TextField", "Value");
            builder.AddAttribute(102, "Value", MiAntistoixismenesKartes);
            builder.AddAttribute(103, "ValueChanged",
                EventCallback.Factory.Create<bool?>(this, value => MiAntistoixismenesKartes = value));
            builder.AddAttribute(104, "ValueExpression", (Expression<Func<bool?>>)(() => MiAntistoixismenesKartes));
            builder.CloseComponent();
            builder.CloseElement();

            // Punches on wrong terminal
            builder.OpenElement(105, "div");
            builder.AddAttribute(106, "class", "form-group col-md-2 d-flex flex-column w-100");
            builder.AddMarkupContent(107, "<label>Χτυπήματα σε λάθος τερματικό</label>");
            builder.OpenComponent<TelerikComboBox<Pair<bool, string>, bool?>>(108);
            builder.AddAttribute(109, "Class", "w-100");
            builder.AddAttribute(110, "Filterable", true);
            builder.AddAttribute(111, "FilterOperator", StringFilterOperator.Contains);
            // Shares the yes/no list with the unmatched-cards input. Its value goes through
            // ChtypimataSeLathosTermatiko to the parent.
            builder.AddAttribute(112, "Data", UIUtils.YesNoPairs);
            builder.AddAttribute(113, "Placeholder", "Επιλογή...");
            builder.AddAttribute(114, "ValueField", "Key");
            builder.AddAttribute(115, "TextField", "Value");
            builder.AddAttribute(116, "Value", ChtypimataSeLathosTermatiko);
            builder.AddAttribute(117, "ValueChanged",
                EventCallback.Factory.Create<bool?>(this, value => ChtypimataSeLathosTermatiko = value));
            builder.AddAttribute(118, "ValueExpression", (Expression<Func<bool?>>)(() => ChtypimataSeLathosTermatiko));
            builder.CloseComponent();
            builder.CloseElement();

            // Employment relation
            builder.OpenElement(119, "div");
            builder.AddAttribute(120, "class", "form-group col-md-2");
            builder.AddMarkupContent(121, "<label>Εργασιακή Σχέση</label>");
            builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(122);
            builder.AddAttribute(123, "Class", " w-100");
            builder.AddAttribute(124, "Filterable", true);
            builder.AddAttribute(125, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(126, "AutoClose", false);
            builder.AddAttribute(127, "Data", ErgasiakesScheseisPairs);
            // Bound to the local id list, not to SubsetRequest, and no ValueExpression is given
            // for this multiselect.
            builder.AddAttribute(128, "Value", ErgasiakesScheseisIds);
            // Routes through OnMultiselectChanged, which stores the ids locally before notifying
            // the parent, so the selection shows at once.
            builder.AddAttribute(129, "ValueChanged", EventCallback.Factory.Create<List<int>>(this,
                async values => await OnMultiselectChanged(values, "ergasiakesScheseis")));
            builder.AddAttribute(130, "ValueField", "Key");
            builder.AddAttribute(131, "TextField", "Value");
            builder.AddAttribute(132, "Placeholder", "Επιλογή...");
            builder.AddAttribute(133, "ClearButton", true);
            builder.CloseComponent();
            builder.CloseElement();

            // These three closes end the row, the card body and the outer card, in that order,
            // matching the opens above.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
