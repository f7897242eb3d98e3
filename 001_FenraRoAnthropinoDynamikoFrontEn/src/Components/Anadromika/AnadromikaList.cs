/*
 * Lists retroactive-pay records in a filterable, pageable grid, either as a standalone page or
 * embedded in a parent that passes parameters. Which of the two parameters
 * YpologismosMisthodosiasId and AnadromikaProsPliromi is set decides the mode: the initial server
 * filters, the header buttons and the extra grid columns. Filter inputs and date pickers send
 * PropertyFilter values through the inherited OnFilterChanged. The grid pulls rows through OnRead,
 * and LoadSubset fetches them from AnadromikaHttpService. In standalone mode a row's trash button
 * only sets IdToDelete, which shows the confirmation dialog; confirming then runs
 * DeleteAnadromiko. In embedded modes, deletes and saves are not done here but handed to the
 * parent through event callbacks carrying the selected rows.
 */
using FenraRo.AnthropinoDynamiko.Activation;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;

using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika;
[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/m/anadromika")]
public class AnadromikaList : BaseList<AnadromikoListDto>
{
    /// <summary>
    /// Grid rows picked by checkbox, kept in sync through SelectedItemsChanged. It starts as an
    /// empty list, so the header callbacks pass an empty sequence rather than null when nothing has
    /// been picked yet.
    /// </summary>
    public IEnumerable<AnadromikoListDto> SelectedAnadromika { get; set; } = new List<AnadromikoListDto>();

    [Parameter]
    public int? YpologismosMisthodosiasId { get; set; }

    [Parameter]
    public int? AnadromikaProsPliromi { get; set; }

    [Parameter]
    public bool? HasErgazomenous { get; set; }

    [Parameter]
    public EventCallback OnOpenModalClicked { get; set; }

    [Parameter]
    public EventCallback<IEnumerable<AnadromikoListDto>> OnApothikeusiAnadromikonClicked { get; set; }

    [Parameter]
    public EventCallback<IEnumerable<AnadromikoListDto>> OnDeleteAnadromikoClicked { get; set; }

    [Inject]
    public AnadromikaHttpService AnadromikaHttpService { get; set; }

    [Inject]
    public IMisthodosiaAppStateService appStateSrv { get; set; }

    /// <summary>
    /// Key/description pairs built from enum descriptions in OnInitialized. They feed the two
    /// filter combo boxes, which bind Key as the value and Value as the shown text.
    /// </summary>
    public List<Pair<int, string>> Katastaseis { get; set; }
    public List<Pair<int, string>> Typoi { get; set; }

    /// <summary>
    /// Standalone mode: neither parameter is set. This shows the create links, the view/delete
    /// action column and the delete confirmation flow. When both parameters are set, all three Show
    /// flags are false.
    /// </summary>
    public bool ShowEnergeies
    { get => !YpologismosMisthodosiasId.HasValue && !AnadromikaProsPliromi.HasValue; }
    /// <summary>
    /// Selection-for-payment mode: only AnadromikaProsPliromi is set. The header offers a button
    /// that hands the checked rows to the parent through OnApothikeusiAnadromikonClicked.
    /// </summary>
    public bool ShowSaveButton
    { get => !YpologismosMisthodosiasId.HasValue && AnadromikaProsPliromi.HasValue; }
    /// <summary>
    /// Mode for a linked payroll calculation: only YpologismosMisthodosiasId is set. The header
    /// offers add (open the parent's modal) and bulk delete, and each row gets its own delete
    /// button.
    /// </summary>
    public bool ShowAddDeleteButton
    { get => YpologismosMisthodosiasId.HasValue && !AnadromikaProsPliromi.HasValue; }

    /// <summary>
    /// Fills the combo data and seeds the initial filters and sort before base.OnInitialized runs,
    /// so the base class sees them from its first request. The calculation id filter wins when it
    /// is set. The payment filters are added only when HasErgazomenous is also set. If only
    /// AnadromikaProsPliromi is set, the list loads unfiltered even though ShowSaveButton is true.
    /// </summary>
    protected override void OnInitialized()
    {
        Katastaseis = EnumHelper.GetDescriptionsList<KatastasiYpologismouMisthodosias>();
        Typoi = EnumHelper.GetDescriptionsList<TyposAnadromikon>();
        if (YpologismosMisthodosiasId.HasValue)
        {
            InitialFilters.Add(new PropertyFilter("YpologismosMisthodosiasId", YpologismosMisthodosiasId.Value.ToString()));
        }
        else if (AnadromikaProsPliromi.HasValue && HasErgazomenous.HasValue)
        {
            InitialFilters.Add(new PropertyFilter("AnadromikaProsPliromi", AnadromikaProsPliromi.Value.ToString()));
            InitialFilters.Add(new PropertyFilter("AnadromikaProsPliromiFilterErgazomenous", HasErgazomenous.Value.ToString()));
        }

        // Sorts by Id with the flag set to true, before any user sort is applied.
        InitialSorts.Add(new PropertySort("Id", true));
        base.OnInitialized();
    }

    /// <summary>
    /// Id awaiting delete confirmation. It drives the dialog's Visible attribute: a row's trash
    /// button sets it, and both cancel and DeleteAnadromiko clear it.
    /// </summary>
    public int? IdToDelete { get; set; }
    public int? SelectedKatastasi { get; set; }
    public int? SelectedTypos { get; set; }
    /// <summary>
    /// Bounds for the two date-range filters. ApoImerominiaApo and EosImerominiaApo bound the
    /// record's start date (ImerominiaApo); the two Eos fields bound its end date (ImerominiaEos).
    /// </summary>
    public DateTime? ApoImerominiaApo { get; set; }
    public DateTime? EosImerominiaApo { get; set; }

    public DateTime? ApoImerominiaEos { get; set; }
    public DateTime? EosImerominiaEos { get; set; }

    /// <summary>
    /// Fetches one page from the "GetListSubset" endpoint using the SubsetRequest the base class
    /// builds, and stores the result in Subset.
    /// </summary>
    public override async Task LoadSubset()
    {
        Subset = await AnadromikaHttpService.GetSubset<AnadromikoListDto>(SubsetRequest, "GetListSubset");
    }

    /// <summary>
    /// Called by the dialog's OnConfirm. It deletes only when an id is pending, but always clears
    /// IdToDelete and reloads the grid, so the dialog closes and the list refreshes even if nothing
    /// was deleted.
    /// </summary>
    public async Task DeleteAnadromiko()
    {
        if (IdToDelete.HasValue)
        {
            await AnadromikaHttpService.Delete(IdToDelete.Value);
        }
        IdToDelete = null;
        ReloadGridData();
    }

    /// <summary>
    /// Encodes a date range as one filter value in the form "[yyyy-MM-dd,yyyy-MM-dd]", leaving a
    /// side empty when its bound is null. For example, a start bound with no end bound gives
    /// "[yyyy-MM-dd,]", and two nulls give "[,]". The comma is always written, so the server can
    /// tell which side is missing.
    /// </summary>
    public async Task SetImerominiaFilter(string filterName, DateTime? apoImerominia, DateTime? eosImerominia)
    {
        var value = "[";
        if (apoImerominia.HasValue)
        {
            value += apoImerominia.Value.ToString("yyyy-MM-dd");
        }
        value += ",";
        if (eosImerominia.HasValue)
        {
            value += eosImerominia.Value.ToString("yyyy-MM-dd");
        }
        value += "]";
        await OnFilterChanged(new PropertyFilter(filterName, value));
    }

    /// <summary>
    /// Builds the markup in code. The sequence numbers are fixed per call site so Blazor can diff
    /// renders, so a new element needs a number unused elsewhere in this method. The order is: page
    /// title, filters card, list card with header actions and grid, then the delete dialog.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(b => b.AddMarkupContent(2, "Αναδρομικά")));
        builder.CloseComponent();

        // Filters card
        builder.OpenElement(4, "section");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "card");
        builder.AddMarkupContent(7, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-filter mr-1\"></i>\r\n                Φίλτρα\r\n            </h4></div>");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "card-body");

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "row form-group");

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "col-md-3");
        builder.AddMarkupContent(14, "<label>ΑΑ</label>");
        builder.OpenElement(15, "input");
        builder.AddAttribute(16, "class", "form-control mt-1");
        // A free-text Id filter that fires on change (blur or Enter), not on each keystroke. A
        // null input value produces a null filter value.
        builder.AddAttribute(17, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async e =>
            await OnFilterChanged(new PropertyFilter("Id", e.Value?.ToString()))));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "col-md-3");
        builder.AddMarkupContent(21, "<label>Περιγραφή</label>");
        builder.OpenElement(22, "input");
        builder.AddAttribute(23, "class", "form-control mt-1");
        builder.AddAttribute(24, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async e =>
            await OnFilterChanged(new PropertyFilter("Perigrafi", e.Value?.ToString()))));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "col-md-3");
        builder.AddMarkupContent(28, "<label>Κατάσταση Υπολογισμού</label>");
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(29);
        builder.AddAttribute(30, "Class", "w-100");
        builder.AddAttribute(31, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(32, "Filterable", true);
        builder.AddAttribute(33, "Data", Katastaseis);
        builder.AddAttribute(34, "ValueField", "Key");
        builder.AddAttribute(35, "TextField", "Value");
        builder.AddAttribute(36, "Placeholder", "Επιλογή...");
        // ValueChanged below stores the new selection in SelectedKatastasi first. This handler
        // then reads that field, so the filter uses the freshly picked key.
        builder.AddAttribute(37, "OnChange", EventCallback.Factory.Create<object>(this, async () =>
            await OnFilterChanged(new PropertyFilter("KatastasiYpologismou", SelectedKatastasi.ToString()))));
        builder.AddAttribute(38, "Value", SelectedKatastasi);
        builder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { SelectedKatastasi = value; }));
        builder.AddAttribute(40, "ValueExpression", (System.Linq.Expressions.Expression<Func<int?>>)(() => SelectedKatastasi));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "col-md-3");
        builder.AddMarkupContent(44, "<label>Τύπος</label>");
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(45);
        builder.AddAttribute(46, "Class", "w-100");
        builder.AddAttribute(47, "Filterable", true);
        builder.AddAttribute(48, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(49, "Data", Typoi);
        builder.AddAttribute(50, "ValueField", "Key");
        builder.AddAttribute(51, "TextField", "Value");
        builder.AddAttribute(52, "Placeholder", "Επιλογή...");
        // Works like the calculation-status combo: ValueChanged updates SelectedTypos, and
        // OnChange sends it as the "Typos" filter.
        builder.AddAttribute(53, "OnChange", EventCallback.Factory.Create<object>(this, async () =>
            await OnFilterChanged(new PropertyFilter("Typos", SelectedTypos.ToString()))));
        builder.AddAttribute(54, "Value", SelectedTypos);
        builder.AddAttribute(55, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { SelectedTypos = value; }));
        builder.AddAttribute(56, "ValueExpression", (System.Linq.Expressions.Expression<Func<int?>>)(() => SelectedTypos));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(58, "div");
        builder.AddAttribute(59, "class", "row form-group");

        // Each BuildDatePicker call uses its sequence number plus eight more, so steps of 10 (60,
        // 70, 80, 90) keep the ranges apart and below 100, where the list card starts. Both
        // pickers of a pair resend the whole range under one filter name, so changing either bound
        // keeps the other.
        BuildDatePicker(builder, 60, "Από Ημ. Από", ApoImerominiaApo, value => ApoImerominiaApo = value,
            () => ApoImerominiaApo, () => SetImerominiaFilter("ImerominiaApo", ApoImerominiaApo, EosImerominiaApo));
        BuildDatePicker(builder, 70, "Έως Ημ. Από", EosImerominiaApo, value => EosImerominiaApo = value,
            () => EosImerominiaApo, () => SetImerominiaFilter("ImerominiaApo", ApoImerominiaApo, EosImerominiaApo));
        BuildDatePicker(builder, 80, "Από Ημ. Έως", ApoImerominiaEos, value => ApoImerominiaEos = value,
            () => ApoImerominiaEos, () => SetImerominiaFilter("ImerominiaEos", ApoImerominiaEos, EosImerominiaEos));
        BuildDatePicker(builder, 90, "Έως Ημ. Έως", EosImerominiaEos, value => EosImerominiaEos = value,
            () => EosImerominiaEos, () => SetImerominiaFilter("ImerominiaEos", ApoImerominiaEos, EosImerominiaEos));

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // List card
        builder.OpenElement(100, "section");
        builder.OpenElement(101, "div");
        builder.AddAttribute(102, "class", "card");
        builder.OpenElement(103, "div");
        builder.AddAttribute(104, "class", "card-header gradient-header py-1 d-flex flex-row");
        builder.AddMarkupContent(105, "<h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-undo-alt\"></i>\r\n                Αναδρομικά\r\n            </h4>");
        if (ShowEnergeies)
        {
            builder.OpenComponent<NavLink>(106);
            builder.AddAttribute(107, "class", "btn btn-outline-light btn-sm my-auto");
            builder.AddAttribute(108, "href", "/m/anadromika/0");
            builder.AddAttribute(109, "ChildContent", (RenderFragment)(b => b.AddMarkupContent(110, "\r\n                    Δημιουργία\r\n                ")));
            builder.CloseComponent();

            // The null-conditional chain hides the attendance-based create link when the app state
            // or any part of the activation status is missing, not only when the module is
            // inactive.
            if (appStateSrv?.HrisAppActivationStatus?.ParousiologioModuleStatus?.Status == ConsoleAppStatus.Active)
            {
                builder.OpenComponent<NavLink>(111);
                builder.AddAttribute(112, "class", "btn btn-outline-light btn-sm my-auto");
                builder.AddAttribute(113, "href", "/m/anadromika/parousiologia/0");
                builder.AddAttribute(114, "ChildContent", (RenderFragment)(b => b.AddMarkupContent(115, "\r\n                        Δημιουργία απο Παρουσιολόγια\r\n                    ")));
                builder.CloseComponent();
            }
        }
        if (ShowAddDeleteButton)
        {
            builder.OpenElement(116, "button");
            builder.AddAttribute(117, "class", "btn btn-outline-light btn-sm my-auto");
            // Opening the modal for adding records is left to the parent. This component only
            // raises the callback.
            builder.AddAttribute(118, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnOpenModalClicked.InvokeAsync()));
            builder.AddMarkupContent(119, "\r\n                    Προσθήκη Αναδρομικών\r\n                ");
            builder.CloseElement();
            builder.OpenElement(121, "button");
            builder.AddAttribute(122, "class", "btn btn-outline-light btn-sm  ml-2 my-auto");
            // Passes the current checkbox selection to the parent, which performs the delete. The
            // grid is not reloaded here.
            builder.AddAttribute(123, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnDeleteAnadromikoClicked.InvokeAsync(SelectedAnadromika)));
            builder.AddMarkupContent(124, "\r\n                    Διαγραφή Επιλεγμένων Αναδρομικών\r\n                ");
            builder.CloseElement();
        }
        if (ShowSaveButton)
        {
            builder.OpenElement(125, "button");
            builder.AddAttribute(126, "class", "btn btn-outline-light btn-sm my-auto");
            // Hands the checked rows to the parent to be attached for payment. Nothing is saved by
            // this component.
            builder.AddAttribute(127, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnApothikeusiAnadromikonClicked.InvokeAsync(SelectedAnadromika)));
            builder.AddMarkupContent(128, "\r\n                    Προσθήκη Επιλεγμένων Αναδρομικών\r\n                ");
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(130, "div");
        builder.AddAttribute(131, "class", "card-body");
        builder.OpenComponent<TelerikGrid<AnadromikoListDto>>(132);
        builder.AddAttribute(133, "EnableLoaderContainer", false);
        builder.AddAttribute(134, "Pageable", true);
        builder.AddAttribute(135, "Sortable", true);
        builder.AddAttribute(136, "Resizable", true);
        // The page size comes from the base class and changes through the toggle buttons below.
        // OnRead hands each paging or sorting request to the inherited ReadItems, which in turn
        // leads to LoadSubset.
        builder.AddAttribute(137, "PageSize", SelectedPageSize);
        builder.AddAttribute(138, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(139, "SelectionMode", GridSelectionMode.Multiple);
        builder.AddAttribute(140, "SelectedItems", SelectedAnadromika);
        builder.AddAttribute(141, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<AnadromikoListDto>>(this, value => { SelectedAnadromika = value; }));
        builder.AddAttribute(142, "GridColumns", (RenderFragment)BuildGridColumns);
        // Stores the grid instance in the inherited Grid property, for base-class members that
        // need to act on the grid.
        builder.AddComponentReferenceCapture(227, value => Grid = (TelerikGrid<AnadromikoListDto>)value);
        builder.CloseComponent();

        // Page-size selector. Its choices come from AvailablePageSizes, and the inherited
        // PageSizeChanged handles the selection.
        builder.OpenComponent<EgMultiToggleButton>(229);
        builder.AddAttribute(230, "Data", AvailablePageSizes);
        builder.AddAttribute(231, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
        builder.AddAttribute(232, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, async ps => await PageSizeChanged(ps)));
        builder.CloseComponent();

        // A static legend explaining the two icon sets drawn in the status column. Keep it in step
        // with the switch cases in BuildGridColumns.
        builder.AddMarkupContent(234, "<div class=\"col-12 my-2\"><b>Κατάσταση Αναδρομικού: </b>\r\n                <span class=\"mr-1\"><i class=\"fas fa-users k-color-info\"></i> Επιλογή Εργαζομένων</span>\r\n                <span class=\"mr-1\"><i class=\"fab fa-elementor k-color-primary\"></i> Επιλογή Στοιχείων</span>\r\n                <span class=\"mr-1\"><i class=\"fas fa-flag-checkered k-color-success\"></i> Ολοκληρωμένος Υπολογισμός</span></div>");
        builder.AddMarkupContent(235, "<div class=\"col-12\"><b>Κατάσταση Υπολογισμού: </b>\r\n                <span class=\"mr-1\"><i class=\"fas fa-plus-circle k-color-info\"></i> Νέο</span>\r\n                <span class=\"mr-1\"><i class=\"fas fa-clock k-color-warning\"></i> Σε Υπολογισμό</span>\r\n                <span class=\"mr-1\"><i class=\"fas fa-clock k-color-primary\"></i> Μερικώς Υπολογισμένο</span>\r\n                <span><i class=\"fas fa-check-circle k-color-success\"></i> Ολοκληρώθηκε</span>\r\n                <span><i class=\"fas fa-times-circle k-color-error\"></i> Σφάλμα</span>\r\n                <span><i class=\"fas fa-lock k-color-dark\"></i> Κλειδωμένο</span></div>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<ConfirmationDialog>(237);
        builder.AddAttribute(238, "OnConfirm", EventCallback.Factory.Create(this, new Func<Task>(DeleteAnadromiko)));
        // The dialog is shown again on each render where a delete id is pending. Cancel only
        // clears the id, and the re-render hides the dialog.
        builder.AddAttribute(239, "Visible", IdToDelete.HasValue);
        builder.AddAttribute(240, "OnCancel", EventCallback.Factory.Create(this, new Action<object>(_ => { IdToDelete = null; })));
        builder.AddAttribute(241, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το Αναδρομικό;");
        builder.AddAttribute(242, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders one labelled Telerik date picker with two-way binding through setValue and
    /// valueExpression. It uses sequence through sequence + 8, so callers must leave at least nine
    /// numbers free per call. onChange runs on the picker's change event, after ValueChanged has
    /// stored the value.
    /// </summary>
    private void BuildDatePicker(RenderTreeBuilder builder, int sequence, string label, DateTime? value,
        Action<DateTime?> setValue, System.Linq.Expressions.Expression<Func<DateTime?>> valueExpression, Func<Task> onChange)
    {
        builder.OpenElement(sequence, "div");
        builder.AddAttribute(sequence + 1, "class", "col-md-3");
        builder.AddMarkupContent(sequence + 2, $"<label>{label}</label>");
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(sequence + 3);
        builder.AddAttribute(sequence + 4, "Class", "form-control");
        // Any Task-returning delegate fits here. Callers pass a lambda that re-sends the whole
        // range filter.
        builder.AddAttribute(sequence + 5, "OnChange", EventCallback.Factory.Create<object>(this, onChange));
        builder.AddAttribute(sequence + 6, "Value", value);
        builder.AddAttribute(sequence + 7, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, setValue));
        builder.AddAttribute(sequence + 8, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Builds the grid's columns for the current mode. Checkboxes appear only in the embedded
    /// modes. Standalone mode ends with the view/delete column and returns early. The add/delete
    /// mode instead adds a column of single-row delete buttons.
    /// </summary>
    private void BuildGridColumns(RenderTreeBuilder builder)
    {
        if (!ShowEnergeies)
        {
            builder.OpenComponent<GridCheckboxColumn>(143);
            // Rows are selected only by ticking the box, not by clicking elsewhere on the row.
            builder.AddAttribute(144, "CheckBoxOnlySelection", true);
            builder.AddAttribute(145, "Width", "40px");
            builder.CloseComponent();
        }

        builder.OpenComponent<GridColumn>(146);
        // Sorts on the calculation status, but the template draws two icons: first the record's
        // own status, then the calculation status. An enum value with no matching case simply
        // draws no icon for that part.
        builder.AddAttribute(147, "Field", "KatastasiYpologismou");
        builder.AddAttribute(148, "Title", "");
        builder.AddAttribute(149, "Width", "80px");
        builder.AddAttribute(150, "Template", (RenderFragment<object>)(context => b =>
        {
            var item = context as AnadromikoListDto;
            b.OpenElement(151, "div");
            b.AddAttribute(152, "class", "d-flex align-items-center justify-content-center");
            switch (item.KatastasiAnadromikou)
            {
                case KatastasiYpologismouAnadromikou.EpilogiErgazomenon:
                    b.AddMarkupContent(153, "<i class=\"fas fa-users k-color-info mr-1\"></i>");
                    break;
                case KatastasiYpologismouAnadromikou.EpilogiStoicheion:
                    b.AddMarkupContent(154, "<i class=\"fab fa-elementor k-color-primary mr-1\"></i>");
                    break;
                case KatastasiYpologismouAnadromikou.OlokliromenosYpologismos:
                    b.AddMarkupContent(155, "<i class=\"fas fa-flag-checkered k-color-success mr-1\"></i>");
                    break;
            }
            switch (item.KatastasiYpologismou)
            {
                case KatastasiYpologismouMisthodosias.Neos:
                    b.AddMarkupContent(156, "<i class=\"fas fa-plus-circle k-color-info\"></i>");
                    break;
                case KatastasiYpologismouMisthodosias.SeYpologismo:
                    b.AddMarkupContent(157, "<i class=\"fas fa-clock k-color-warning\"></i>");
                    break;
                case KatastasiYpologismouMisthodosias.Oloklirothike:
                    b.AddMarkupContent(158, "<i class=\"fas fa-check-circle k-color-success\"></i>");
                    break;
                case KatastasiYpologismouMisthodosias.Sfalma:
                    b.AddMarkupContent(159, "<i class=\"fas fa-times-circle k-color-error\"></i>");
                    break;
                case KatastasiYpologismouMisthodosias.Kleidomenos:
                    b.AddMarkupContent(160, "<i class=\"fas fa-lock k-color-dark\"></i>");
                    break;
                case KatastasiYpologismouMisthodosias.MerikosYpologismenos:
                    b.AddMarkupContent(161, "<i class=\"fas fa-clock k-color-primary\"></i>");
                    break;
            }
            b.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(163);
        builder.AddAttribute(164, "Field", "Id");
        builder.AddAttribute(165, "Title", "ΑΑ");
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(167);
        builder.AddAttribute(168, "Field", "Perigrafi");
        builder.AddAttribute(169, "Title", "Περιγραφή");
        builder.AddAttribute(170, "Template", (RenderFragment<object>)(context => b =>
        {
            var item = context as AnadromikoListDto;
            b.OpenElement(171, "div");
            b.AddAttribute(172, "class", "d-flex align-items-center");
            b.AddContent(173, item.Perigrafi);
            // The link to the record's own page is added only in the calculation mode, where the
            // grid has no view button.
            if (YpologismosMisthodosiasId.HasValue)
            {
                b.OpenElement(174, "a");
                b.AddAttribute(175, "href", "/m/anadromika/" + item.Id.ToString());
                b.AddAttribute(176, "class", "btn btn-primary btn-sm m-0 ml-1 text-white");
                b.AddMarkupContent(177, "<i class=\"fas fa-link\"></i>");
                b.CloseElement();
            }
            b.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(179);
        builder.AddAttribute(180, "Field", "ChirokinitoAnadromiko");
        builder.AddAttribute(181, "Title", "Χειροκίνητο");
        builder.AddAttribute(182, "Template", (RenderFragment<object>)(context => b =>
        {
            var item = context as AnadromikoListDto;
            b.AddContent(183, item.ChirokinitoAnadromiko ? "Ναι" : "Όχι");
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(185);
        builder.AddAttribute(186, "Field", "Typos");
        builder.AddAttribute(187, "Title", "Τύπος");
        builder.AddAttribute(188, "Template", (RenderFragment<object>)(context => b =>
        {
            var item = context as AnadromikoListDto;
            b.AddContent(189, EnumHelper.GetDescription<TyposAnadromikon>(item.Typos));
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(191);
        builder.AddAttribute(192, "Field", "ImerominiaApo");
        builder.AddAttribute(193, "Title", "Ημ. Από");
        builder.AddAttribute(194, "Template", (RenderFragment<object>)(context => b =>
        {
            var item = context as AnadromikoListDto;
            // The format "d/MM/yyyy" gives the day without a leading zero but always two digits
            // for the month.
            b.AddContent(195, item.ImerominiaApo.ToString("d/MM/yyyy"));
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(197);
        builder.AddAttribute(198, "Field", "ImerominiaEos");
        builder.AddAttribute(199, "Title", "Ημ. Έως");
        builder.AddAttribute(200, "Template", (RenderFragment<object>)(context => b =>
        {
            var item = context as AnadromikoListDto;
            b.AddContent(201, item.ImerominiaEos.ToString("d/MM/yyyy"));
        }));
        builder.CloseComponent();

        if (ShowEnergeies)
        {
            builder.OpenComponent<GridColumn>(202);
            builder.AddAttribute(203, "Field", "Id");
            builder.AddAttribute(204, "Title", "Ενέργειες");
            builder.AddAttribute(205, "Width", "150px");
            builder.AddAttribute(206, "Resizable", false);
            builder.AddAttribute(207, "Template", (RenderFragment<object>)(context => b =>
            {
                var itm = context as AnadromikoListDto;
                b.OpenComponent<NavLink>(208);
                b.AddAttribute(209, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
                b.AddAttribute(210, "href", $"/m/anadromika/{itm.Id}");
                b.AddAttribute(211, "ChildContent", (RenderFragment)(b2 => b2.AddMarkupContent(212, "<i class=\"fas fa-eye\"></i>")));
                b.CloseComponent();
                // Locked records get only the view link. Other rows also get a trash button, which
                // only stores the id; the confirmation dialog performs the delete.
                if (itm.KatastasiYpologismou != KatastasiYpologismouMisthodosias.Kleidomenos)
                {
                    b.OpenElement(213, "button");
                    b.AddAttribute(214, "class", "my-0 btn btn-sm btn-outline-danger");
                    b.AddAttribute(215, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => { IdToDelete = itm.Id; }));
                    b.AddMarkupContent(216, "<i class=\"fas fa-trash-alt\"></i>");
                    b.CloseElement();
                }
            }));
            builder.CloseComponent();
            // Returning here keeps the embedded-mode action column out of the standalone grid.
            return;
        }

        // ShowSaveButton is never true while ShowAddDeleteButton is, so in practice this condition
        // is decided by ShowAddDeleteButton alone.
        if (ShowAddDeleteButton && !ShowSaveButton)
        {
            builder.OpenComponent<GridColumn>(217);
            builder.AddAttribute(218, "Field", "Id");
            builder.AddAttribute(219, "Title", "Ενέργειες");
            builder.AddAttribute(220, "Width", "150px");
            builder.AddAttribute(221, "Resizable", false);
            builder.AddAttribute(222, "Template", (RenderFragment<object>)(context => b =>
            {
                var item = context as AnadromikoListDto;
                b.OpenElement(223, "button");
                b.AddAttribute(224, "class", "my-0 btn btn-sm btn-outline-danger");
                // Reuses the bulk-delete callback with a one-item list, so the parent handles
                // single-row and multi-row deletes the same way.
                b.AddAttribute(225, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async e =>
                    await OnDeleteAnadromikoClicked.InvokeAsync(new List<AnadromikoListDto> { item })));
                b.AddMarkupContent(226, "<i class=\"fas fa-trash-alt\"></i>");
                b.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
