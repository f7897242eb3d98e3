/*
 * Shows a filterable, multi-select grid of charge rows fetched through
 * ParastatikaEsodwnHttpService and hands the chosen rows back to the parent component. On
 * initialisation the search is seeded with the parent's OfeilethsId and ForGrammatio constraints
 * and loaded. Every load drops rows whose ID is already in ExistingTriplotipa and trims the
 * current selection to rows still shown. Editing a filter only rebuilds the search request, and
 * the grid reloads when Search or Clear is pressed. Selecting rows recomputes the total of their
 * Ypoloipo, Add passes a copy of the selection to OnProsthikiEggrafonParastatikou, and Close
 * raises CloseModal with true.
 */
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using FenraRo.Core.Models;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis.AddXreoseis;

[Layout(typeof(MainLayout))]
public class ApodeixhAddXreoseisParastatikou : AbstractDetectionStrategyComponent
{
    #region Parameters

    /// <summary>
    /// When set, InitSearchPagingDto adds it to every request as an "OfeilethsID" search column, so
    /// all loads are restricted to that value; for example 42 is sent as "42".
    /// </summary>
    [Parameter] public long? OfeilethsId { get; set; }
    /// <summary>
    /// Only a true value is sent, as column "ForGrammatio" with the text "True" from bool.ToString;
    /// false adds no column at all.
    /// </summary>
    [Parameter] public bool ForGrammatio { get; set; }
    /// <summary>
    /// Rows whose ID appears here are removed from every load, so charges the parent already holds
    /// cannot be picked twice. It is read on each load, not only on the first.
    /// </summary>
    [Parameter] public ICollection<XreoseisGiaEispraxhParastatikouDto> ExistingTriplotipa { get; set; }
    /// <summary>
    /// Raised with true by the Close button; this component does nothing else when it closes.
    /// </summary>
    [Parameter] public EventCallback<bool> CloseModal { get; set; }
    /// <summary>
    /// Receives a new list copied from SelectedChreoseis when Add is pressed, so later selection
    /// changes here do not alter the list the parent got.
    /// </summary>
    [Parameter] public EventCallback<IList<XreoseisGiaEispraxhParastatikouDto>> OnProsthikiEggrafonParastatikou { get; set; }

    #endregion

    #region Private Props

    [Inject] private IToaster ToasterSrv { get; set; }
    [Inject] private ParastatikaEsodwnHttpService apiSrv { get; set; } = null!;
    /// <summary>
    /// Bound to the loader overlay's Visible attribute; LoadChreoseisAsync sets it around the HTTP
    /// call.
    /// </summary>
    private bool IsLoading { get; set; }

    private ICollection<XreoseisGiaEispraxhParastatikouDto> DataParastatikou { get; set; } =
        new ObservableCollection<XreoseisGiaEispraxhParastatikouDto>();

    /// <summary>
    /// Bound as the grid's Data. LoadChreoseisAsync clears and refills this same instance rather
    /// than assigning a new collection.
    /// </summary>
    private ObservableCollection<XreoseisGiaEispraxhParastatikouDto> Chreoseis { get; set; } =
        new ObservableCollection<XreoseisGiaEispraxhParastatikouDto>();

    /// <summary>
    /// Passed to the grid as SelectedItems. It is replaced, not mutated, both on selection change
    /// and after a reload. Its Count also enables or disables the Add button.
    /// </summary>
    private ICollection<XreoseisGiaEispraxhParastatikouDto> SelectedChreoseis { get; set; } =
        new List<XreoseisGiaEispraxhParastatikouDto>();

    /// <summary>
    /// Sum of Ypoloipo over the selected rows, shown read-only in the filter tile. It is recomputed
    /// whenever the selection or the grid data changes.
    /// </summary>
    private decimal PosoEispraxhs { get; set; }

    /// <summary>
    /// The single request object reused for every load; only its SearchColumns list is rebuilt, by
    /// InitSearchPagingDto and OnFiltersChanged.
    /// </summary>
    private SearchPagingDto _searchPagingDto { get; set; } = new SearchPagingDto();

    /// <summary>
    /// Holds the values bound to the filter inputs. OnClearFilters replaces it with a fresh
    /// instance, which empties every input on the next render.
    /// </summary>
    private ParastatikouFilterModel Filters { get; set; } = new ParastatikouFilterModel();

    /// <summary>
    /// Kept in step with the grid through its Page and PageChanged pair, so a re-render keeps the
    /// page the user moved to.
    /// </summary>
    private int CurrentPage { get; set; } = 1;

    #endregion

    #region Render

    /// <summary>
    /// The markup is built by hand. Each sequence number is a fixed literal tied to its position in
    /// this method; Blazor's diffing relies on them staying constant and unique, so new nodes need
    /// new numbers and must not reuse or compute existing ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A full overlay with a pulsing loader that is visible only while IsLoading is true, that
        // is, during LoadChreoseisAsync.
        builder.OpenComponent<TelerikLoaderContainer>(0);
        builder.AddAttribute(1, "Visible", IsLoading);
        builder.AddAttribute(2, "Text", (string)null);
        builder.AddAttribute(3, "Class", "initial-data-loader");
        builder.AddAttribute(4, "OverlayThemeColor", "dark");
        builder.AddAttribute(5, "Template", (RenderFragment)(loader =>
        {
            loader.OpenComponent<TelerikLoader>(6);
            loader.AddAttribute(7, "Type", LoaderType.Pulsing);
            loader.AddAttribute(8, "ThemeColor", "Primary");
            loader.AddAttribute(9, "Size", "lg");
            loader.CloseComponent();
        }));
        builder.CloseComponent();

        // The card holds the filter tile and the grid. The action buttons below it close the card
        // body and then the outer card at the end of the method.
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "card m-0");
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "card-body p-1");

        builder.OpenComponent<TelerikTileLayout>(14);
        builder.AddAttribute(15, "Columns", 1);
        builder.AddAttribute(16, "Class", "p-0 pt-1");
        builder.AddAttribute(17, "TileLayoutItems", (RenderFragment)(tiles =>
        {
            tiles.OpenComponent<TileLayoutItem>(18);
            tiles.AddAttribute(19, "HeaderText", "Φίλτρα");
            tiles.AddAttribute(20, "Content", (RenderFragment)(content =>
            {
                content.OpenElement(21, "form");
                content.AddAttribute(22, "class", "form");
                content.OpenElement(23, "div");
                content.AddAttribute(24, "class", "row");

                content.OpenElement(25, "div");
                content.AddAttribute(26, "class", "form-group col-12 col-md-3");
                content.AddMarkupContent(27, "<label>Αρ. Τριπλοτύπου</label>");
                // Integer filter with no decimals and a minimum of 0. DebounceDelay of 1000 ms
                // delays ValueChanged until the user pauses typing, which limits how often
                // OnFiltersChanged rebuilds the request.
                content.OpenComponent<TelerikNumericTextBox<int?>>(28);
                content.AddAttribute(29, "Value", Filters.ArithmosTriplotipou);
                // Each filter handler stores the value and then rebuilds the search columns. No
                // handler reloads the grid; the new filter takes effect only when Search is
                // pressed.
                content.AddAttribute(30, "ValueChanged", EventCallback.Factory.Create<int?>(this, val =>
                {
                    Filters.ArithmosTriplotipou = val;
                    OnFiltersChanged();
                }));
                content.AddAttribute(31, "Class", "  text-right");
                content.AddAttribute(32, "Min", (int?)0);
                content.AddAttribute(33, "Arrows", false);
                content.AddAttribute(34, "Decimals", 0);
                content.AddAttribute(35, "DebounceDelay", 1000);
                content.CloseComponent();
                content.CloseElement();

                content.OpenElement(36, "div");
                content.AddAttribute(37, "class", "form-group col-12 col-md-3");
                content.AddMarkupContent(38, "<label>Σειρά</label>");
                content.OpenComponent<TelerikTextBox>(39);
                content.AddAttribute(40, "Value", Filters.Seira);
                content.AddAttribute(41, "ValueChanged", EventCallback.Factory.Create<string>(this, val =>
                {
                    Filters.Seira = val;
                    OnFiltersChanged();
                }));
                content.AddAttribute(42, "Name", "Seira");
                content.AddAttribute(43, "Class", " ");
                content.AddAttribute(44, "DebounceDelay", 1000);
                content.CloseComponent();
                content.CloseElement();

                content.OpenElement(45, "div");
                content.AddAttribute(46, "class", "form-group col-12 col-md-3");
                content.AddMarkupContent(47, "<label>Ημ. Έκδοσης Από</label>");
                // Date bounds are kept as DateTime?; OnFiltersChanged sends only their date part,
                // formatted as yyyy-MM-dd.
                content.OpenComponent<TelerikDatePicker<DateTime?>>(48);
                content.AddAttribute(49, "Value", Filters.HmerominiaEkdosisApo);
                content.AddAttribute(50, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, val =>
                {
                    Filters.HmerominiaEkdosisApo = val;
                    OnFiltersChanged();
                }));
                content.AddAttribute(51, "Class", " ");
                content.AddAttribute(52, "Format", "dd/MM/yyyy");
                content.AddAttribute(53, "DebounceDelay", 1000);
                content.CloseComponent();
                content.CloseElement();

                content.OpenElement(54, "div");
                content.AddAttribute(55, "class", "form-group col-12 col-md-3");
                content.AddMarkupContent(56, "<label>Ημ. Έκδοσης Έως</label>");
                content.OpenComponent<TelerikDatePicker<DateTime?>>(57);
                content.AddAttribute(58, "Value", Filters.HmerominiaEkdosisEos);
                content.AddAttribute(59, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, val =>
                {
                    Filters.HmerominiaEkdosisEos = val;
                    OnFiltersChanged();
                }));
                content.AddAttribute(60, "Class", " ");
                content.AddAttribute(61, "Format", "dd/MM/yyyy");
                content.AddAttribute(62, "DebounceDelay", 1000);
                content.CloseComponent();
                content.CloseElement();

                content.OpenElement(63, "div");
                content.AddAttribute(64, "class", "form-group col-12 col-md-3");
                content.AddMarkupContent(65, "<label>Α.Φ.Μ. Οφειλέτη</label>");
                content.OpenComponent<TelerikTextBox>(66);
                content.AddAttribute(67, "Value", Filters.OfeiletisAFM);
                content.AddAttribute(68, "ValueChanged", EventCallback.Factory.Create<string>(this, val =>
                {
                    Filters.OfeiletisAFM = val;
                    OnFiltersChanged();
                }));
                content.AddAttribute(69, "Name", "OfeiletisAFM");
                content.AddAttribute(70, "Class", " ");
                content.AddAttribute(71, "DebounceDelay", 1000);
                content.CloseComponent();
                content.CloseElement();

                content.OpenElement(72, "div");
                content.AddAttribute(73, "class", "form-group col-12 col-md-3");
                content.AddMarkupContent(74, "<label>Επωνυμία Οφειλέτη</label>");
                content.OpenComponent<TelerikTextBox>(75);
                content.AddAttribute(76, "Value", Filters.OfeiletisEponymia);
                content.AddAttribute(77, "ValueChanged", EventCallback.Factory.Create<string>(this, val =>
                {
                    Filters.OfeiletisEponymia = val;
                    OnFiltersChanged();
                }));
                content.AddAttribute(78, "Name", "OfeiletisEponymia");
                content.AddAttribute(79, "Class", " ");
                content.AddAttribute(80, "DebounceDelay", 1000);
                content.CloseComponent();
                content.CloseElement();

                content.OpenElement(81, "div");
                content.AddAttribute(82, "class", "form-group col-12 col-md-3");
                content.AddMarkupContent(83, "<label>Σύνολο Επιλεγμένων</label>");
                // Shows PosoEispraxhs in currency format with two decimals. Enabled is false, so
                // it reflects the selection total and cannot be typed into.
                content.OpenComponent<TelerikNumericTextBox<decimal>>(84);
                content.AddAttribute(85, "Class", "  text-right");
                content.AddAttribute(86, "Arrows", false);
                content.AddAttribute(87, "Decimals", 2);
                content.AddAttribute(88, "Format", "C");
                content.AddAttribute(89, "Enabled", false);
                content.AddAttribute(90, "Value", PosoEispraxhs);
                content.AddAttribute(91, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value =>
                {
                    PosoEispraxhs = value;
                }));
                content.AddAttribute(92, "ValueExpression", (Expression<Func<decimal>>)(() => PosoEispraxhs));
                content.CloseComponent();
                content.CloseElement();

                content.OpenElement(93, "div");
                content.AddAttribute(94, "class", "form-group gap-1 col-12 d-flex align-items-end justify-content-end");
                content.OpenElement(95, "button");
                content.AddAttribute(96, "class", "btn btn-primary mb-0 mr-1");
                content.AddAttribute(97, "type", "button");
                // Search reloads with whatever columns the last filter change left in
                // _searchPagingDto. If no filter was touched, only the base constraints from
                // InitSearchPagingDto are sent.
                content.AddAttribute(98, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSearch));
                content.AddMarkupContent(99, "<i class=\"fa-solid fa-magnifying-glass fa-fw\"></i> Αναζήτηση");
                content.CloseElement();
                content.OpenElement(100, "button");
                content.AddAttribute(101, "class", "btn btn-warning mb-0");
                content.AddAttribute(102, "type", "button");
                // Clear resets the filter model and the base search columns, then reloads.
                content.AddAttribute(103, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClearFilters));
                content.AddMarkupContent(104, "<i class=\"fa-solid fa-ban fa-fw\"></i> Καθαρισμός");
                content.CloseElement();
                content.CloseElement();

                content.CloseElement();
                content.CloseElement();
            }));
            tiles.CloseComponent();
        }));
        builder.CloseComponent();

        // The grid pages and sorts the rows it is given in memory: ten rows per page, with
        // multiple selection through the locked checkbox column.
        builder.OpenComponent<TelerikGrid<XreoseisGiaEispraxhParastatikouDto>>(105);
        builder.AddAttribute(106, "Data", Chreoseis);
        builder.AddAttribute(107, "SelectedItems", SelectedChreoseis);
        // The grid reports the whole new selection. OnSelectedItemsChanged copies it into a fresh
        // list and recalculates the total.
        builder.AddAttribute(108, "SelectedItemsChanged",
            EventCallback.Factory.Create<IEnumerable<XreoseisGiaEispraxhParastatikouDto>>(this, res =>
            {
                OnSelectedItemsChanged(res);
            }));
        builder.AddAttribute(109, "Pageable", true);
        builder.AddAttribute(110, "Sortable", true);
        builder.AddAttribute(111, "Resizable", true);
        builder.AddAttribute(112, "PageSize", 10);
        builder.AddAttribute(113, "SelectionMode", GridSelectionMode.Multiple);
        builder.AddAttribute(114, "Page", CurrentPage);
        builder.AddAttribute(115, "PageChanged", EventCallback.Factory.Create<int>(this, value =>
        {
            CurrentPage = value;
        }));
        builder.AddAttribute(116, "GridColumns", (RenderFragment)(columns =>
        {
            columns.OpenComponent<GridCheckboxColumn>(117);
            columns.AddAttribute(118, "Width", "40px");
            columns.AddAttribute(119, "Locked", true);
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(120);
            columns.AddAttribute(121, "Field", "Seira");
            columns.AddAttribute(122, "Title", "Σειρά");
            columns.AddAttribute(123, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Center);
            columns.AddAttribute(124, "Width", "80px");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(125);
            columns.AddAttribute(126, "Field", "ArithmosTriplotipou");
            columns.AddAttribute(127, "Title", "Αριθμός");
            columns.AddAttribute(128, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
            columns.AddAttribute(129, "Width", "100px");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(130);
            columns.AddAttribute(131, "Title", "Ημ. Έκδοσης");
            columns.AddAttribute(132, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Center);
            columns.AddAttribute(133, "Width", "150px");
            // The issue date uses a template rather than Field so it can be formatted as
            // dd/MM/yyyy. A missing date prints as the default DateTime value, not as an empty
            // cell.
            columns.AddAttribute(134, "Template", (RenderFragment<object>)(context => cell =>
            {
                var c = context as XreoseisGiaEispraxhParastatikouDto;
                cell.AddContent(135, c.HmerominiaEkdosis.GetValueOrDefault().ToString("dd/MM/yyyy"));
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(136);
            columns.AddAttribute(137, "Field", "Perigrafi");
            columns.AddAttribute(138, "Title", "Περιγραφή");
            columns.AddAttribute(139, "Width", "250px");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(140);
            columns.AddAttribute(141, "Field", "Ypalilos");
            columns.AddAttribute(142, "Title", "Υπάλληλος");
            columns.AddAttribute(143, "Width", "200px");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(144);
            columns.AddAttribute(145, "Field", "ArthroGenLog");
            columns.AddAttribute(146, "Title", "Άρθρο");
            columns.AddAttribute(147, "Width", "150px");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(148);
            columns.AddAttribute(149, "Field", "EidosParastatikouPerigrafi");
            columns.AddAttribute(150, "Title", "Είδος");
            columns.AddAttribute(151, "Width", "200px");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(152);
            columns.AddAttribute(153, "Field", "OfeiletisEponymia");
            columns.AddAttribute(154, "Title", "Επωνυμία");
            columns.AddAttribute(155, "Width", "200px");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(156);
            columns.AddAttribute(157, "Field", "OfeiletisAFM");
            columns.AddAttribute(158, "Title", "Α.Φ.Μ.");
            columns.AddAttribute(159, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Center);
            columns.AddAttribute(160, "Width", "100px");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(161);
            columns.AddAttribute(162, "Field", "TroposPliromisPerigrafis");
            columns.AddAttribute(163, "Title", "Τρόπος Πληρωμής");
            columns.AddAttribute(164, "Width", "150px");
            columns.CloseComponent();

            // The three amount columns are locked, so they stay in view when the grid scrolls
            // horizontally, and are shown as currency with two decimals.
            columns.OpenComponent<GridColumn>(165);
            columns.AddAttribute(166, "Field", "PosoTriplotipou");
            columns.AddAttribute(167, "Title", "Σύνολο");
            columns.AddAttribute(168, "Locked", true);
            columns.AddAttribute(169, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
            columns.AddAttribute(170, "DisplayFormat", "{0:C2}");
            columns.AddAttribute(171, "Width", "140px");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(172);
            columns.AddAttribute(173, "Field", "Eispraxthen");
            columns.AddAttribute(174, "Title", "Εισπραχθέν");
            columns.AddAttribute(175, "Locked", true);
            columns.AddAttribute(176, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
            columns.AddAttribute(177, "DisplayFormat", "{0:C2}");
            columns.AddAttribute(178, "Width", "140px");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(179);
            columns.AddAttribute(180, "Field", "Ypoloipo");
            columns.AddAttribute(181, "Title", "Υπόλοιπο");
            columns.AddAttribute(182, "Locked", true);
            columns.AddAttribute(183, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
            columns.AddAttribute(184, "DisplayFormat", "{0:C2}");
            columns.AddAttribute(185, "Width", "140px");
            columns.CloseComponent();
        }));
        // Shown when Chreoseis is empty, including when every returned row was already in
        // ExistingTriplotipa.
        builder.AddAttribute(186, "NoDataTemplate", (RenderFragment)(empty =>
        {
            empty.AddMarkupContent(187, "<strong>Δεν υπάρχουν εγγραφές.</strong>");
        }));
        builder.CloseComponent();

        builder.CloseElement();

        builder.OpenElement(188, "div");
        builder.AddAttribute(189, "class", "d-flex gap-1 flex-wrap align-items-center my-2 px-2");
        builder.OpenElement(190, "button");
        builder.AddAttribute(191, "class", "btn btn-primary mb-0 mr-1");
        // Add sends the current selection to the parent and stays open; closing is left to the
        // Close button or to the parent.
        builder.AddAttribute(192, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
        {
            await OnProsthikiChreoseonParastatikou();
        }));
        // Disabled while nothing is selected, so the parent never receives an empty list from this
        // button.
        builder.AddAttribute(193, "disabled", SelectedChreoseis.Count <= 0);
        builder.AddMarkupContent(194, "<i class=\"fa-solid fa-plus\"></i> Προσθήκη");
        builder.CloseElement();
        builder.OpenElement(195, "button");
        builder.AddAttribute(196, "class", "btn btn-warning mb-0");
        builder.AddAttribute(197, "type", "button");
        // Close only raises CloseModal; the selection and the loaded rows are not cleared.
        builder.AddAttribute(198, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CloseModal.InvokeAsync(true)));
        builder.AddMarkupContent(199, "<i class=\"fa-solid fa-xmark fa-fw\"></i> Κλείσιμο");
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    #endregion

    #region Lifecycle

    /// <summary>
    /// The base constraints must be in _searchPagingDto before the first load, otherwise the first
    /// request would ignore OfeilethsId and ForGrammatio.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        InitSearchPagingDto();
        await LoadChreoseisAsync();
    }

    #endregion

    #region Setup Recalculations

    /// <summary>
    /// Runs on each grid selection change. For example, selecting two rows with Ypoloipo 10.50 and
    /// 4.25 sets PosoEispraxhs to 14.75.
    /// </summary>
    private void OnSelectedItemsChanged(IEnumerable<XreoseisGiaEispraxhParastatikouDto> neesXreoseis)
    {
        // A new list is assigned rather than the old one mutated, so SelectedItems gets a new
        // reference on the next render.
        SelectedChreoseis = new List<XreoseisGiaEispraxhParastatikouDto>();

        foreach (XreoseisGiaEispraxhParastatikouDto item in neesXreoseis)
        {
            SelectedChreoseis.Add(item);
        }

        PosoEispraxhs = SelectedChreoseis.Select(x => x.Ypoloipo).Sum();

        // Re-renders so the total box and the Add button's disabled state reflect the new
        // selection.
        StateHasChanged();
    }

    #region Prosthiki

    /// <summary>
    /// ToList sends a snapshot, so the parent's list does not change if SelectedChreoseis is later
    /// replaced or trimmed.
    /// </summary>
    private async Task OnProsthikiChreoseonParastatikou()
    {
        await OnProsthikiEggrafonParastatikou.InvokeAsync(SelectedChreoseis.ToList());
    }

    #endregion

    #endregion

    #region Data Loading

    /// <summary>
    /// Fetches rows for the current _searchPagingDto, refills the grid without rows the parent
    /// already holds, and keeps the selection consistent with the new rows.
    /// </summary>
    private async Task LoadChreoseisAsync()
    {
        // StateHasChanged before the await lets the loader overlay render while the HTTP request
        // is pending.
        IsLoading = true;
        StateHasChanged();

        List<XreoseisGiaEispraxhParastatikouDto> result = await apiSrv.GetEggrafesGiaEispraxhParastatikou(_searchPagingDto);

        Chreoseis.Clear();

        // Excludes by ID. For example, if the request returns IDs 1, 2 and 3 and
        // ExistingTriplotipa holds 2, the grid shows only 1 and 3.
        foreach (var item in result.Where(x => !ExistingTriplotipa.Select(c => c.ID).Contains(x.ID)))
        {
            Chreoseis.Add(item);
        }

        // Keeps only selected rows whose ID is still in the grid and takes them from Chreoseis.
        // The selection then refers to the same objects the grid holds, and rows that a new filter
        // hid are dropped from the selection.
        SelectedChreoseis = Chreoseis.Where(x => SelectedChreoseis.Select(c => c.ID).Contains(x.ID)).ToList();
        // Recomputed here because trimming the selection can change the total without any
        // selection event from the grid.
        PosoEispraxhs = SelectedChreoseis.Select(x => x.Ypoloipo).Sum();

        // DataParastatikou is filled only on the first load that returns rows. Later filtered
        // searches do not overwrite it, so it keeps the unfiltered list.
        if (DataParastatikou == null || !DataParastatikou.Any())
        {
            DataParastatikou = Chreoseis.ToList();
        }

        // Hides the overlay and re-renders with the new rows, selection and total.
        IsLoading = false;
        StateHasChanged();
    }

    #endregion

    #region Filtering

    /// <summary>
    /// Rebuilds all search columns from the base constraints plus the current filter values. It
    /// runs after every single filter edit and does not load anything itself.
    /// </summary>
    private void OnFiltersChanged()
    {
        // Resetting first prevents columns from earlier edits from piling up, because each edit
        // adds every filter column again.
        InitSearchPagingDto();

        // Every filter column is added even when empty: unset filters are sent with a null Value
        // instead of being left out.
        _searchPagingDto.SearchColumns.Add(new SearchColumnT
        {
            ColumnName = "ArithmosTriplotipou",
            Value = Filters.ArithmosTriplotipou?.ToString()
        });

        // Only the date part is sent, in invariant yyyy-MM-dd form, so the text does not depend on
        // the current culture.
        _searchPagingDto.SearchColumns.Add(new SearchColumnT
        {
            ColumnName = "HmerominiaEkdosisApo",
            Value = Filters.HmerominiaEkdosisApo == null
                ? null
                : Convert.ToDateTime(Filters.HmerominiaEkdosisApo.Value).Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)
        });

        _searchPagingDto.SearchColumns.Add(new SearchColumnT
        {
            ColumnName = "HmerominiaEkdosisEos",
            Value = Filters.HmerominiaEkdosisEos == null
                ? null
                : Convert.ToDateTime(Filters.HmerominiaEkdosisEos.Value).Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)
        });

        // Blank or whitespace-only text is sent as null, so a field the user cleared counts as no
        // filter and not as a search for an empty string.
        _searchPagingDto.SearchColumns.Add(new SearchColumnT
        {
            ColumnName = "Seira",
            Value = !string.IsNullOrWhiteSpace(Filters.Seira) ? Filters.Seira : null
        });

        _searchPagingDto.SearchColumns.Add(new SearchColumnT
        {
            ColumnName = "OfeiletisEponymia",
            Value = !string.IsNullOrWhiteSpace(Filters.OfeiletisEponymia) ? Filters.OfeiletisEponymia : null
        });

        _searchPagingDto.SearchColumns.Add(new SearchColumnT
        {
            ColumnName = "OfeiletisAFM",
            Value = !string.IsNullOrWhiteSpace(Filters.OfeiletisAFM) ? Filters.OfeiletisAFM : null
        });
    }

    #endregion

    #region Buttons 

    /// <summary>
    /// Reloads with the request as the filters last left it.
    /// </summary>
    private async Task OnSearch()
    {
        await LoadChreoseisAsync();
    }

    /// <summary>
    /// Replaces the filter model so every input renders empty, and resets the request to the base
    /// constraints before reloading. The selection is then trimmed by LoadChreoseisAsync.
    /// </summary>
    private async Task OnClearFilters()
    {
        Filters = new ParastatikouFilterModel();
        InitSearchPagingDto();

        await LoadChreoseisAsync();
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Starts a fresh SearchColumns list holding only the constraints that come from the
    /// component's parameters. Callers add filter columns after this.
    /// </summary>
    private void InitSearchPagingDto()
    {
        // A new list replaces the old one, so no column from a previous call survives.
        _searchPagingDto.SearchColumns = new List<SearchColumnT>();

        // A null OfeilethsId adds no column, so rows are not restricted by that value.
        if (OfeilethsId.HasValue)
        {
            _searchPagingDto.SearchColumns.Add(
                new SearchColumnT { ColumnName = "OfeilethsID", Value = OfeilethsId.ToString() });
        }


        if (ForGrammatio)
        {
            _searchPagingDto.SearchColumns.Add(
                new SearchColumnT { ColumnName = "ForGrammatio", Value = ForGrammatio.ToString() });
        }
    }

    #endregion

    /// <summary>
    /// Holds the values typed into the filter tile. OnFiltersChanged copies them into search
    /// columns with the names the request uses.
    /// </summary>
    public class ParastatikouFilterModel
    {
        public int? ArithmosTriplotipou { get; set; }
        public string? OfeiletisAFM { get; set; }
        public DateTime? HmerominiaEkdosisApo { get; set; }
        public DateTime? HmerominiaEkdosisEos { get; set; }
        public string? Seira { get; set; }
        public string? OfeiletisEponymia { get; set; }
        public string? EidosParastatikouPerigrafi { get; set; }
        public string? Ypalilos { get; set; }
    }
}
