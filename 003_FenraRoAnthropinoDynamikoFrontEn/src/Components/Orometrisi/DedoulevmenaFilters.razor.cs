/*
 * Renders a card of filter controls for a list of worked-hours records and reports each user
 * change upward as a PropertyFilter, a name with a string value, through FilterChanged. The
 * filtering itself is left to the parent. The option lists for the pickers are fetched from the
 * pairs HTTP service in OnInitializedAsync, and BuildRenderTree builds the render tree by hand.
 * Most controls keep their selection in this component's own fields and raise FilterChanged from
 * property setters only when the value really changes. The father-name box and the two date
 * pickers read their current values from the SubsetRequest parameter instead, so SubsetRequest
 * must be set before the first render. The setup state of the nested organisation-chart filter
 * flows back through IsSettingUpFilters to drive the loader and the parent's binding.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using OrganogrammaFiltersControl = FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls.OrganogrammaFilters;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orometrisi;

[Layout(typeof(LayoutChooser))]
public class DedoulevmenaFilters : ComponentBase
{
    #region state

    /// <summary>
    /// Backing field for IsSettingUpFilters; the setter below checks it so the change callback
    /// fires once per real transition.
    /// </summary>
    private bool _isSettingUpFilters = false;
    /// <summary>
    /// Raised with one name/value pair for every single-filter change here, and also handed to the
    /// nested organisation-chart filter so its changes reach the parent through the same callback.
    /// </summary>
    [Parameter] public EventCallback<PropertyFilter> FilterChanged { get; set; }
    /// <summary>
    /// Not raised by this component itself; it is only passed on to the organisation-chart filter
    /// for its batched changes.
    /// </summary>
    [Parameter] public EventCallback<PropertyFilter[]> FiltersChanged { get; set; }
    /// <summary>
    /// Holds the current filter values; the date properties and the father-name box read it
    /// directly, and it is also handed to the reports menu.
    /// </summary>
    [Parameter] public SubsetRequest SubsetRequest { get; set; }
    /// <summary>
    /// Passed to the organisation-chart filter and used to turn off most inputs through their
    /// Enabled attribute; the father-name box, the employee-state combo box and the terminal
    /// multiselect receive no such attribute.
    /// </summary>
    [Parameter] public bool Disabled { get; set; } = false;

    [Parameter]
    public bool IsSettingUpFilters
    {
        get { return _isSettingUpFilters; }

        set
        {
            // Returning on an unchanged value keeps the two-way binding from echoing: the parent
            // writes the value back as a parameter after the callback, and without this check that
            // write would raise the callback again.
            if (_isSettingUpFilters == value)
                return;

            _isSettingUpFilters = value;
            // The returned task is not awaited, so the setter finishes before the parent has
            // handled the change.
            IsSettingUpFiltersChanged.InvokeAsync(_isSettingUpFilters);
        }
    }

    /// <summary>
    /// Forms the bind pair with IsSettingUpFilters; it fires when the nested organisation-chart
    /// filter reports a change in its setup state.
    /// </summary>
    [Parameter] public EventCallback<bool> IsSettingUpFiltersChanged { get; set; }
    /// <summary>
    /// Raised from the single item of the actions menu; the calculation itself is left to the
    /// parent.
    /// </summary>
    [Parameter] public EventCallback YpologismosDedoulevmenonClicked { get; set; }

    [Inject] private PairsProsopikoHttpService _pairsHttpService { get; set; }
    /// <summary>
    /// Option lists for the pickers; each starts empty and is replaced by a new collection in
    /// OnInitializedAsync, so the pickers are empty until loading ends.
    /// </summary>
    public ObservableCollection<Pair<int, string>> KatastaseisDedoulemenonPairs { get; set; } = new ObservableCollection<Pair<int, string>>();
    public ObservableCollection<Pair<int, string>> KatastaseisErgazomenonPairs { get; set; } = new ObservableCollection<Pair<int, string>>();

    public ObservableCollection<Pair<int, string>> ErgasiakesScheseisPairs { get; set; } = new ObservableCollection<Pair<int, string>>();
    public ObservableCollection<Pair<int, string>> TermatikaOrometrisisPairs { get; set; } = new ObservableCollection<Pair<int, string>>();
    public ObservableCollection<Pair<int, string>> EidikoFiltroPairs { get; set; } = new ObservableCollection<Pair<int, string>>();

    /// <summary>
    /// Selections of the two multiselects that report through OnMultiselectChanged; both stay null
    /// until the user first changes them.
    /// </summary>
    public List<int> KatastaseisDedoulevmenon { get; set; } = null;
    public List<int> ErgasiakesScheseisIds { get; set; } = null;

    /// <summary>
    /// Created anew in OnInitializedAsync and passed to the organisation-chart filter as its
    /// selected filters.
    /// </summary>
    public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = null;
    /// <summary>
    /// Backing fields for the single-value filters; null means the combo box shows its placeholder
    /// and no value is chosen.
    /// </summary>
    private bool? _seAdeia = null;
    private bool? _seMiErgasimi = null;
    private bool? _echeiArgoporia = null;
    private int? _eidikoFiltroSelection = null;
    private int? _katastasiErgazomenou = null;
    /// <summary>
    /// Starts null, like the other multiselect selections.
    /// </summary>
    private List<int> _termatikaOrometrisisIds;

    #region FilterProperties 

    public bool? SeAdeia
    {
        get => _seAdeia;
        set
        {
            var previousValue = _seAdeia;
            // Nullable comparison: null equals null, and null differs from false, so choosing No
            // after an empty selection still raises the filter.
            if (previousValue == value) return;

            _seAdeia = value;
            // bool?.ToString gives True or False, and a cleared box gives a null value, so the
            // parent receives a null-valued filter when the selection is removed.
            PropertyFilter propertyFilter = new PropertyFilter("seAdeia", value?.ToString());
            // The callback task is discarded so the setter stays synchronous and does not wait for
            // the parent to apply the filter.
            _ = FilterChanged.InvokeAsync(propertyFilter);
        }
    }

    public bool? SeMiErgasimi
    {
        get => _seMiErgasimi;
        set
        {
            bool? previousValue = _seMiErgasimi;
            if (previousValue == value) return;

            _seMiErgasimi = value;
            // Same pattern as SeAdeia under the name seMiErgasimi, with the value True, False or
            // null.
            PropertyFilter propertyFilter = new PropertyFilter("seMiErgasimi", value?.ToString());
            _ = FilterChanged.InvokeAsync(propertyFilter);
        }
    }

    public bool? EcheiArgoporia
    {
        get => _echeiArgoporia;
        set
        {
            bool? previousValue = _echeiArgoporia;
            if (previousValue == value) return;

            _echeiArgoporia = value;
            PropertyFilter propertyFilter = new PropertyFilter("echeiArgoporia", value?.ToString());
            _ = FilterChanged.InvokeAsync(propertyFilter);
        }
    }

    public int? EidikoFiltroSelection
    {
        get => _eidikoFiltroSelection;
        set
        {
            var previousValue = _eidikoFiltroSelection;
            if (previousValue == value) return;

            _eidikoFiltroSelection = value;

            // The chosen key is sent as its decimal text, so key 3 is sent as 3, and clearing the
            // box sends null.
            PropertyFilter propertyFilter = new PropertyFilter("eidikoFiltroSelection", value?.ToString());
            _ = FilterChanged.InvokeAsync(propertyFilter);
        }
    }

    public int? SelectedKatastasiErgazomenou
    {
        get => _katastasiErgazomenou;
        set
        {
            var previousValue = _katastasiErgazomenou;
            if (previousValue == value) return;

            _katastasiErgazomenou = value;

            // The filter name differs from the property name; the parent receives
            // katastasiErgazomenou.
            PropertyFilter propertyFilter = new PropertyFilter("katastasiErgazomenou", value?.ToString());
            _ = FilterChanged.InvokeAsync(propertyFilter);
        }
    }

    public List<int> TermatikaOrometrisisIds
    {
        get => _termatikaOrometrisisIds;
        set
        {
            // This compares list references, so any new list object, even one with the same items,
            // raises the filter, while edits inside the current list never reach this setter.
            if (_termatikaOrometrisisIds == value) return;

            _termatikaOrometrisisIds = value;

            // Unlike the other setters, the returned task is neither awaited nor explicitly
            // discarded; the EnumerableToPropertyFilterValue extension turns the list into one
            // filter value.
            FilterChanged.InvokeAsync(new PropertyFilter("termatikaOrometrisisIds",
                value.EnumerableToPropertyFilterValue()));
        }
    }

    /// <summary>
    /// Reads the start date from SubsetRequest and gives null when there is no request; the setter
    /// dereferences SubsetRequest without a check, so a request must be present before a date is
    /// written.
    /// </summary>
    public DateTime? ApoFilter
    {
        get => SubsetRequest?.GetFilterSingle<DateTime?>("Apo");
        // Stored in the sortable s format, year-month-day then T and hour:minute:second with no
        // zone, while OnDateFilterChanged sends the same date to the parent as yyyy/MM/dd.
        set => SubsetRequest.SetFilter("Apo", value?.ToString("s"));
    }

    public DateTime? EosFilter
    {
        // Same as ApoFilter for the end date, under the key Eos.
        get => SubsetRequest?.GetFilterSingle<DateTime?>("Eos");
        set => SubsetRequest.SetFilter("Eos", value?.ToString("s"));
    }

    #endregion FilterProperties

    #endregion state

    #region ui

    /// <summary>
    /// Rebuilt on each access, so the lambda always calls the current
    /// YpologismosDedoulevmenonClicked callback.
    /// </summary>
    private List<ActionMenuItem> Actions => new()
    {
        new ActionMenuItem{Section = "Υπολογισμός Δεδουλευμένων", OnItemClicked = async x =>
               {
                  await YpologismosDedoulevmenonClicked.InvokeAsync();
               }}
    };

    /// <summary>
    /// Builds a new list of five report entries on every read; each entry pairs a menu caption with
    /// the report page it opens.
    /// </summary>
    private List<ReportMenuItem> Reports
    {
        get
        {
            var reports = new List<ReportMenuItem>();

            reports.Add(new ReportMenuItem { Section = "Εκτύπωση Λίστας Δεδουλευμένων", Page = "/ProsopikoViewReports/ReportParousiesList" });
            reports.Add(new ReportMenuItem { Section = "Εκτύπωση Λίστας Δεδουλευμένων Ανά Μονάδα", Page = "/ProsopikoViewReports/ReportParousiesDedoulevmenonAnaMonadaList" });
            reports.Add(new ReportMenuItem { Section = "Εκτύπωση Λίστας Ασυμφωνιών Δεδουλευμένων", Page = "/ProsopikoViewReports/ReportAsimfoniesDedoulevmenonList" });
            reports.Add(new ReportMenuItem { Section = "Εκτύπωση Παρουσιών από Δεδουλευμένα Ημερολογιακά", Page = "/ProsopikoViewReports/ReportParousiesApoDedoulevmenaImerologiaka" });
            reports.Add(new ReportMenuItem { Section = "Εκτύπωση Δεδουλευμένων Αναλυτικά ανά Εργαζόμενο", Page = "/ProsopikoViewReports/ReportDedoulevmenaAnalysiAnaErgazomeno" });
            return reports;
        }
    }

    /// <summary>
    /// Sequence numbers are written by hand and must stay fixed for each source position, because
    /// the renderer diffs trees by them; gaps are allowed, but reusing a number for a different
    /// element would make the diff patch the wrong nodes.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card mt-0 mb-0");

        // header
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-header text-light gradient-header d-flex align-items-center justify-content-between");
        builder.AddMarkupContent(4, "<h4 class=\"card-title d-flex align-items-center\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4>");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "d-flex align-items-center justify-content-between");
        builder.OpenComponent<ActionsHandler>(7);
        builder.AddAttribute(8, "Actions", Actions);
        builder.CloseComponent();
        // Reports is read twice here, once for this check and once for the attribute, so two lists
        // are built per render.
        if (Reports != null)
        {
            builder.OpenComponent<ReportsHandler<ParousiesFormRequest>>(9);
            builder.AddAttribute(10, "ReportItems", Reports);
            builder.AddAttribute(11, "SubsetRequest", SubsetRequest);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.CloseElement();

        // body
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "card-body");
        builder.OpenComponent<EgLoader>(15);
        // The loader shows while the nested organisation-chart filter is still setting itself up.
        builder.AddAttribute(16, "IsLoading", IsSettingUpFilters);
        builder.CloseComponent();

        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "row");

        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "form-group col-md-6");
        builder.OpenComponent<OrganogrammaFiltersControl>(22);
        builder.AddAttribute(23, "FilterChanged", EventCallback.Factory.Create<PropertyFilter>(this, FilterChanged));
        builder.AddAttribute(24, "FiltersChanged", EventCallback.Factory.Create<PropertyFilter[]>(this, FiltersChanged));
        builder.AddAttribute(25, "SelectedFilters", OrganogrammaFilters);
        builder.AddAttribute(26, "Disabled", Disabled);
        builder.AddAttribute(27, "FiltersAccessRegion", FiltersAccessRegion.Orometrisi);
        builder.AddAttribute(28, "IsSettingUpComponent", IsSettingUpFilters);
        // Writing through the property rather than the field makes the child's setup state reach
        // the parent via IsSettingUpFiltersChanged.
        builder.AddAttribute(29, "IsSettingUpComponentChanged", EventCallback.Factory.Create<bool>(this, value => IsSettingUpFilters = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "form-group col-md-2");
        builder.AddMarkupContent(33, "<label>Όν. Πατρός</label>");
        builder.OpenElement(34, "input");
        builder.AddAttribute(35, "class", "form-control");
        // Reads straight from SubsetRequest, so this throws if the parent has not supplied a
        // request; the box is not bound back, and its value is only sent upward.
        builder.AddAttribute(36, "value", SubsetRequest.GetFilterSingle<string>("OnomaPatros"));
        // onchange fires when the edit is committed, not on each keystroke; the typed text is sent
        // as is, and a missing value gives a null-valued filter.
        builder.AddAttribute(37, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async e =>
        {
            await FilterChanged.InvokeAsync(new PropertyFilter("OnomaPatros", e?.Value?.ToString()));
        }));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(39, "div");
        builder.AddAttribute(40, "class", "form-group col-md-2");
        builder.AddMarkupContent(41, "<label>Κατάσταση Εργ.</label>");
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(42);
        builder.AddAttribute(43, "Class", "w-100");
        builder.AddAttribute(44, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(45, "Data", KatastaseisErgazomenonPairs);
        builder.AddAttribute(46, "ValueField", "Key");
        builder.AddAttribute(47, "TextField", "Value");
        builder.AddAttribute(48, "Placeholder", "Επιλογή...");
        // Value, ValueChanged and ValueExpression form a two-way binding to the property, so each
        // pick goes through its setter and raises katastasiErgazomenou.
        builder.AddAttribute(49, "Value", SelectedKatastasiErgazomenou);
        builder.AddAttribute(50, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => SelectedKatastasiErgazomenou = value));
        builder.AddAttribute(51, "ValueExpression", (Expression<Func<int?>>)(() => SelectedKatastasiErgazomenou));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(53, "div");
        builder.AddAttribute(54, "class", "form-group col-md-2");
        builder.AddMarkupContent(55, "<label>Εργασιακή Σχέση</label>");
        builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(56);
        builder.AddAttribute(57, "Class", " w-100");
        builder.AddAttribute(58, "Filterable", true);
        builder.AddAttribute(59, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(60, "AutoClose", false);
        builder.AddAttribute(61, "Data", ErgasiakesScheseisPairs);
        // A change does not write this list directly; OnMultiselectChanged copies the new items
        // and raises the filter, and the next render hands the copy back.
        builder.AddAttribute(62, "Value", ErgasiakesScheseisIds);
        builder.AddAttribute(63, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, async values =>
        {
            await OnMultiselectChanged(values, "ergasiakesScheseis");
        }));
        builder.AddAttribute(64, "ValueField", "Key");
        builder.AddAttribute(65, "TextField", "Value");
        builder.AddAttribute(66, "Placeholder", "Επιλογή...");
        builder.AddAttribute(67, "Enabled", !Disabled);
        builder.AddAttribute(68, "ClearButton", true);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(70, "div");
        builder.AddAttribute(71, "class", "form-group col-md-3");
        builder.AddMarkupContent(72, "<label>Κατάσταση Δεδ.</label>");
        builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(73);
        builder.AddAttribute(74, "Class", " w-100");
        builder.AddAttribute(75, "Filterable", true);
        builder.AddAttribute(76, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(77, "AutoClose", false);
        builder.AddAttribute(78, "Data", KatastaseisDedoulemenonPairs);
        builder.AddAttribute(79, "Value", KatastaseisDedoulevmenon);
        builder.AddAttribute(80, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, async values =>
        {
            // The key katastaseisParousion must match the branch in OnMultiselectChanged, which
            // ignores any other key.
            await OnMultiselectChanged(values, "katastaseisParousion");
        }));
        builder.AddAttribute(81, "ValueField", "Key");
        builder.AddAttribute(82, "TextField", "Value");
        builder.AddAttribute(83, "Placeholder", "Επιλογή...");
        builder.AddAttribute(84, "Enabled", !Disabled);
        builder.AddAttribute(85, "ClearButton", true);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(87, "div");
        builder.AddAttribute(88, "class", "form-group col-md-3");
        builder.AddMarkupContent(89, "<label>Τερματικό</label>");
        builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(90);
        builder.AddAttribute(91, "Class", " w-100");
        builder.AddAttribute(92, "Filterable", true);
        builder.AddAttribute(93, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(94, "AutoClose", false);
        builder.AddAttribute(95, "Data", TermatikaOrometrisisPairs);
        builder.AddAttribute(96, "ValueField", "Key");
        builder.AddAttribute(97, "TextField", "Value");
        builder.AddAttribute(98, "Placeholder", "Επιλογή...");
        builder.AddAttribute(99, "ClearButton", true);
        // Bound through the TermatikaOrometrisisIds property, whose setter compares list
        // references.
        builder.AddAttribute(100, "Value", TermatikaOrometrisisIds);
        builder.AddAttribute(101, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, value => TermatikaOrometrisisIds = value));
        builder.AddAttribute(102, "ValueExpression", (Expression<Func<List<int>>>)(() => TermatikaOrometrisisIds));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(104, "div");
        builder.AddAttribute(105, "class", "form-group col-md-3");
        builder.OpenElement(106, "label");
        builder.AddMarkupContent(107, "Από");
        // A red asterisk marks the start date as required while it is empty.
        if (!ApoFilter.HasValue)
        {
            builder.AddMarkupContent(108, "<span class=\"text-danger\" style=\"font-size:1.2rem;\"><b>*</b></span>");
        }
        builder.CloseElement();
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(110);
        builder.AddAttribute(111, "Class", "form-control");
        builder.AddAttribute(112, "Enabled", !Disabled);
        // Two handlers serve this picker: ValueChanged below stores the date in SubsetRequest, and
        // OnChange sends it to the parent in a different format; e as DateTime? gives null for
        // anything that is not a date, which sends a null-valued filter.
        builder.AddAttribute(113, "OnChange", EventCallback.Factory.Create<object>(this, async e =>
        {
            await OnDateFilterChanged("Apo", e as DateTime?);
        }));
        builder.AddAttribute(114, "Value", ApoFilter);
        builder.AddAttribute(115, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ApoFilter = value));
        builder.AddAttribute(116, "ValueExpression", (Expression<Func<DateTime?>>)(() => ApoFilter));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(118, "div");
        builder.AddAttribute(119, "class", "form-group col-md-3");
        builder.OpenElement(120, "label");
        builder.AddMarkupContent(121, "Έως");
        if (!EosFilter.HasValue)
        {
            builder.AddMarkupContent(122, "<span class=\"text-danger\" style=\"font-size:1.2rem;\"><b>*</b></span>");
        }
        builder.CloseElement();
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(124);
        builder.AddAttribute(125, "Class", "form-control");
        builder.AddAttribute(126, "Enabled", !Disabled);
        // Mirrors the start-date picker for the Eos key.
        builder.AddAttribute(127, "OnChange", EventCallback.Factory.Create<object>(this, async e =>
        {
            await OnDateFilterChanged("Eos", e as DateTime?);
        }));
        builder.AddAttribute(128, "Value", EosFilter);
        builder.AddAttribute(129, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => EosFilter = value));
        builder.AddAttribute(130, "ValueExpression", (Expression<Func<DateTime?>>)(() => EosFilter));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(132, "div");
        builder.AddAttribute(133, "class", "form-group col-md-3");
        builder.AddMarkupContent(134, "<label>Σε Άδεια</label>");
        builder.OpenComponent<TelerikComboBox<Pair<bool, string>, bool?>>(135);
        builder.AddAttribute(136, "Class", "w-100");
        builder.AddAttribute(137, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(138, "Data", UIUtils.YesNoPairs);
        // The options are the shared yes/no pairs with a bool key, so the selected value maps
        // straight onto SeAdeia.
        builder.AddAttribute(139, "Placeholder", "Επιλογή...");
        builder.AddAttribute(140, "ValueField", "Key");
        builder.AddAttribute(141, "TextField", "Value");
        builder.AddAttribute(142, "Enabled", !Disabled);
        builder.AddAttribute(143, "Value", SeAdeia);
        builder.AddAttribute(144, "ValueChanged", EventCallback.Factory.Create<bool?>(this, value => SeAdeia = value));
        builder.AddAttribute(145, "ValueExpression", (Expression<Func<bool?>>)(() => SeAdeia));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(147, "div");
        builder.AddAttribute(148, "class", "form-group col-md-3");
        builder.AddMarkupContent(149, "<label>Μη-Εργάσιμη</label>");
        builder.OpenComponent<TelerikComboBox<Pair<bool, string>, bool?>>(150);
        builder.AddAttribute(151, "Class", "w-100");
        builder.AddAttribute(152, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(153, "Data", UIUtils.YesNoPairs);
        builder.AddAttribute(154, "Placeholder", "Επιλογή...");
        builder.AddAttribute(155, "ValueField", "Key");
        builder.AddAttribute(156, "TextField", "Value");
        builder.AddAttribute(157, "Enabled", !Disabled);
        builder.AddAttribute(158, "Value", SeMiErgasimi);
        builder.AddAttribute(159, "ValueChanged", EventCallback.Factory.Create<bool?>(this, value => SeMiErgasimi = value));
        builder.AddAttribute(160, "ValueExpression", (Expression<Func<bool?>>)(() => SeMiErgasimi));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(162, "div");
        builder.AddAttribute(163, "class", "form-group col-md-3");
        builder.AddMarkupContent(164, "<label>Έχει Αργοπορία</label>");
        builder.OpenComponent<TelerikComboBox<Pair<bool, string>, bool?>>(165);
        builder.AddAttribute(166, "Class", "w-100");
        builder.AddAttribute(167, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(168, "Data", UIUtils.YesNoPairs);
        builder.AddAttribute(169, "Placeholder", "Επιλογή...");
        builder.AddAttribute(170, "ValueField", "Key");
        builder.AddAttribute(171, "TextField", "Value");
        builder.AddAttribute(172, "Enabled", !Disabled);
        builder.AddAttribute(173, "Value", EcheiArgoporia);
        builder.AddAttribute(174, "ValueChanged", EventCallback.Factory.Create<bool?>(this, value => EcheiArgoporia = value));
        builder.AddAttribute(175, "ValueExpression", (Expression<Func<bool?>>)(() => EcheiArgoporia));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(177, "div");
        builder.AddAttribute(178, "class", "form-group col-md-3");
        builder.OpenElement(179, "label");
        builder.AddAttribute(180, "class", "d-flex align-items-center");
        builder.AddMarkupContent(181, "Ειδικό Φίλτρο ");
        builder.OpenComponent<ExplanationPopup>(182);
        builder.AddAttribute(183, "TitleText", "Επεξήγηση Εδικού Φίλτρου");
        builder.AddAttribute(184, "AdditionalCssClass", "ml-1 mb-1");
        builder.AddAttribute(185, "PopupSize", "WindowSize.Medium");
        builder.AddAttribute(186, "PopUpContent", (RenderFragment)(popupBuilder =>
        {
            popupBuilder.AddMarkupContent(187, "<div class=\"p-1\"><ol><li><p><h4 class=\"text-underline\">Περιπτώσεις Ασυμφωνιών</h4>"
                + "<ul><li>Παρών σε μη εργάσιμη μέρα</li>"
                + "<li>Παρών με Αργοπορία</li>"
                + "<li>Απών χωρίς Άδεια</li>"
                + "<li>Ελλιπής Εργασία </li>"
                + "<li>Πλεονάζουσα Εργασία</li>"
                + "<li>Μονό Χτύπημα</li></ul></p></li></ol></div>");
        }));
        builder.CloseComponent();
        builder.CloseElement();
        // The options come from the EidikoFiltroDedoulevmenon enum pairs loaded in
        // OnInitializedAsync.
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(189);
        builder.AddAttribute(190, "Class", "w-100");
        builder.AddAttribute(191, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(192, "Data", EidikoFiltroPairs);
        builder.AddAttribute(193, "Placeholder", "Επιλογή...");
        builder.AddAttribute(194, "ValueField", "Key");
        builder.AddAttribute(195, "TextField", "Value");
        builder.AddAttribute(196, "Enabled", !Disabled);
        builder.AddAttribute(197, "Value", EidikoFiltroSelection);
        builder.AddAttribute(198, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => EidikoFiltroSelection = value));
        builder.AddAttribute(199, "ValueExpression", (Expression<Func<int?>>)(() => EidikoFiltroSelection));
        builder.CloseComponent();
        builder.CloseElement();

        // Closes the row, the card body and the outer card, in that order.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    #endregion ui

    /// <summary>
    /// The framework renders once at the first awaited call, with the option lists still empty, and
    /// again when this method finishes, so the lists replaced in between appear only in the second
    /// render.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        //setup filters request
        OrganogrammaFilters = new OrganogrammaFiltersDto();

        // The five calls run one after another; if one throws, the later lists stay empty, since
        // nothing here catches the exception.
        var pairs = await _pairsHttpService.GetTermatika();
        TermatikaOrometrisisPairs = new ObservableCollection<Pair<int, string>>(pairs);

        // The same local is reused for each enum name; each result becomes a new collection, so
        // later loads do not alter the lists already assigned.
        pairs = await _pairsHttpService.GetEnumPairs("KatastasiParousiasErgazomenou");
        KatastaseisDedoulemenonPairs = new ObservableCollection<Pair<int, string>>(pairs);

        pairs = await _pairsHttpService.GetEnumPairs("KatastasiErgazomenou");
        KatastaseisErgazomenonPairs = new ObservableCollection<Pair<int, string>>(pairs);

        pairs = await _pairsHttpService.GetEnumPairs("SchesiErgasias");
        ErgasiakesScheseisPairs = new ObservableCollection<Pair<int, string>>(pairs);

        pairs = await _pairsHttpService.GetEnumPairs("EidikoFiltroDedoulevmenon");
        EidikoFiltroPairs = new ObservableCollection<Pair<int, string>>(pairs);
    }

    /// <summary>
    /// fieldName picks which selection to store and which filter name to raise. The items are
    /// copied into a new list, so the stored selection is separate from the control's list. An
    /// empty selection gives an empty list rather than null, and a null newValues would throw from
    /// the List constructor.
    /// </summary>
    public async Task OnMultiselectChanged(IEnumerable<int> newValues, string fieldName)
    {

        // Keys other than the two below are ignored, and no filter is raised for them.
        if (fieldName == "katastaseisParousion")
        {
            KatastaseisDedoulevmenon = new List<int>(newValues);
            await FilterChanged.InvokeAsync(new PropertyFilter("katastaseisParousion", KatastaseisDedoulevmenon.EnumerableToPropertyFilterValue()));
        }
        else if (fieldName == "ergasiakesScheseis")
        {
            ErgasiakesScheseisIds = new List<int>(newValues);
            await FilterChanged.InvokeAsync(new PropertyFilter("ergasiakesScheseis", ErgasiakesScheseisIds.EnumerableToPropertyFilterValue()));
        }
    }

    #region DateTime

    /// <summary>
    /// Sends the date to the parent as yyyy/MM/dd, where the slash stands for the current culture's
    /// date separator in .NET format strings, and sends null when the picker was cleared;
    /// SubsetRequest is not touched here.
    /// </summary>
    private async Task OnDateFilterChanged(string propertyName, DateTime? value)
    {
        await FilterChanged.InvokeAsync(new PropertyFilter(propertyName, value?.ToString("yyyy/MM/dd")));
    }

    #endregion DateTime
}
