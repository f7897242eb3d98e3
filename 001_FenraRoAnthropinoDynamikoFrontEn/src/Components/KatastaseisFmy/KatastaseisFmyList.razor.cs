/*
 * Blazor page that lists KatastasiFmyDto records in a Telerik grid, with five filters above it and
 * a confirmed delete action on each row. OnInitialized fills the lookup lists that the combo-box
 * filters read during rendering. Each filter change goes to the inherited OnFilterChanged as a
 * PropertyFilter. The grid fetches rows through the inherited ReadItems, and LoadSubset gets them
 * from the HTTP service. Deleting happens in two steps: a row's trash button stores its Id in
 * IdToDelete, which opens the ConfirmationDialog; confirming runs DeleteRow, and cancelling clears
 * the Id.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.KatastaseisFmy;

/// <summary>
/// Only authenticated users can reach this route, and LayoutChooser decides which layout wraps the
/// page.
/// </summary>
[Authorize]
[Route("/m/KatastaseisFmy")]
[Layout(typeof(LayoutChooser))]
public class KatastaseisFmyList : BaseList<KatastasiFmyDto>
{
    /// <summary>
    /// Set by dependency injection before any lifecycle method runs; the null! initializer only
    /// silences nullable warnings.
    /// </summary>
    [Inject] public KatastasiFmyHttpService KatastasiFmyHttpService { get; set; } = null!;

    /// <summary>
    /// Key/description pairs used as combo-box data: Key is the value the combo reports and Value
    /// is the text shown.
    /// </summary>
    private List<Pair<int, string>> EidiArcheiouFmy { get; set; } = null!;
    private List<Pair<int, string>> PeriodoiKatastasisFmy { get; set; } = null!;
    private List<Pair<int, string>> KatastasiYpologismou { get; set; } = null!;
    /// <summary>
    /// Id of the row waiting for delete confirmation; while it has a value, the confirmation dialog
    /// is visible.
    /// </summary>
    private int? IdToDelete { get; set; }

    /// <summary>
    /// Runs before the first render, so the three lists are filled before BuildRenderTree passes
    /// them to the combo boxes.
    /// </summary>
    protected override void OnInitialized()
    {
        EidiArcheiouFmy = EnumHelper.GetDescriptionsList<EidosArcheiouFmy>();
        PeriodoiKatastasisFmy = EnumHelper.GetDescriptionsList<PeriodosKatastasisFmy>();
        KatastasiYpologismou = EnumHelper.GetDescriptionsList<KatastasiYpologismouMisthodosias>();
    }

    /// <summary>
    /// Sends the inherited SubsetRequest to the service under the name "GetListSubset" and stores
    /// the reply in the inherited Subset.
    /// </summary>
    public override async Task LoadSubset()
    {
        Subset = await KatastasiFmyHttpService.GetSubset<KatastasiFmyDto>(SubsetRequest, "GetListSubset");
    }

    private async Task DeleteRow()
    {
        // Guards against a confirm arriving when no row is pending.
        if (IdToDelete != null)
        {
            await KatastasiFmyHttpService.Delete((int)IdToDelete);
            // Clearing the Id before reloading hides the dialog on the next render, because its
            // Visible attribute is IdToDelete.HasValue.
            IdToDelete = null;
            ReloadGridData();
        }
    }

    /// <summary>
    /// Markup is built by hand; each call site needs its own fixed sequence number so the renderer
    /// can match frames between renders, so new calls should take unused numbers instead of
    /// renumbering.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Καταστάσεις ΦΜΥ")));
        builder.CloseComponent();

        builder.OpenComponent<EgLoader>(4);
        builder.AddAttribute(5, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenElement(7, "section");
        // While loading, the section is hidden with CSS rather than left out, so the grid stays in
        // the tree and its captured reference stays valid.
        builder.AddAttribute(8, "class", IsLoading ? "d-none" : "");

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "card mt-0 mb-0");
        builder.AddMarkupContent(11, "<div class=\"card-header text-light gradient-header d-flex align-items-center justify-content-between\"><h4 class=\"card-title my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>");
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "card-body");
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "row");

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "form-group col");
        builder.AddMarkupContent(18, "<label>Είδος Αρχείου</label>");
        // Each filter helper opens a region at the given sequence, so its internal numbers can
        // restart at 0 without clashing with the page's numbers.
        AddComboBoxFilter(builder, 19, EidiArcheiouFmy, "EidosArcheiouFmy");
        builder.CloseElement();

        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "form-group col");
        builder.AddMarkupContent(32, "<label>Περίοδος Δήλωσης</label>");
        AddComboBoxFilter(builder, 33, PeriodoiKatastasisFmy, "PeriodosKatastasisFmy");
        builder.CloseElement();

        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "form-group col");
        builder.AddMarkupContent(46, "<label>Κατάσταση</label>");
        AddComboBoxFilter(builder, 47, KatastasiYpologismou, "KatastasiYpologismou");
        builder.CloseElement();

        builder.OpenElement(58, "div");
        builder.AddAttribute(59, "class", "form-group col");
        builder.AddMarkupContent(60, "<label>Μήνας</label>");
        // The Year bottom view lets the user pick a month and the Decade view a year, but both
        // filters send a full date string, not just the month or year number.
        AddDatePickerFilter(builder, 61, CalendarView.Year, "MMM", "Minas");
        builder.CloseElement();

        builder.OpenElement(66, "div");
        builder.AddAttribute(67, "class", "form-group col");
        builder.AddMarkupContent(68, "<label>Έτος</label>");
        AddDatePickerFilter(builder, 69, CalendarView.Decade, "yyyy", "Etos");
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(74, "div");
        builder.AddAttribute(75, "class", "card");
        builder.OpenElement(76, "div");
        builder.AddAttribute(77, "class", "card-header gradient-header d-flex align-items-center justify-content-between");
        builder.AddMarkupContent(78, "<h4 class=\"card-title\"><i class=\"fas fa-file-invoice\"></i> Καταστάσεις ΦΜΥ</h4>");
        builder.OpenComponent<NavLink>(79);
        builder.AddAttribute(80, "class", "btn btn-outline-light btn-sm my-auto");
        builder.AddAttribute(81, "href", "/m/KatastaseisFmy/Create");
        builder.AddAttribute(82, "ChildContent", (RenderFragment)(link => link.AddMarkupContent(83, "<i class=\"fas fa-plus\"></i> Δημιουργία")));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(85, "div");
        builder.AddAttribute(86, "class", "card-body");
        builder.OpenComponent<TelerikGrid<KatastasiFmyDto>>(87);
        builder.AddAttribute(88, "EnableLoaderContainer", false);
        builder.AddAttribute(89, "Resizable", true);
        builder.AddAttribute(90, "Pageable", true);
        builder.AddAttribute(91, "Sortable", true);
        builder.AddAttribute(92, "Reorderable", true);
        builder.AddAttribute(93, "PageSize", SelectedPageSize);
        // The grid asks for each page or sort through ReadItems instead of holding a data list
        // itself.
        builder.AddAttribute(94, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(95, "GridColumns", (RenderFragment)BuildGridColumns);
        // After rendering, the inherited Grid property holds the grid instance.
        builder.AddComponentReferenceCapture(148, value => Grid = (TelerikGrid<KatastasiFmyDto>)value);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenComponent<ConfirmationDialog>(150);
        builder.AddAttribute(151, "OnConfirm", EventCallback.Factory.Create(this, DeleteRow));
        builder.AddAttribute(152, "Visible", IdToDelete.HasValue);
        // Cancelling only clears the pending Id; nothing is deleted.
        builder.AddAttribute(153, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
        builder.AddAttribute(154, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Κατάσταση ΦΜΥ;");
        builder.AddAttribute(155, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    /// <summary>
    /// Turns a combo-box selection into a filter on propertyName. Choosing key 2 for
    /// "EidosArcheiouFmy" sends the value "2". Clearing the box sends null, and int?.ToString()
    /// turns that into an empty string.
    /// </summary>
    private void AddComboBoxFilter(RenderTreeBuilder builder, int sequence, List<Pair<int, string>> data, string propertyName)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(0);
        builder.AddAttribute(1, "Class", "w-100");
        builder.AddAttribute(2, "Filterable", true);
        // Typed text matches anywhere in a description, not only at its start.
        builder.AddAttribute(3, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(4, "Data", data);
        builder.AddAttribute(5, "ValueField", "Key");
        builder.AddAttribute(6, "TextField", "Value");
        builder.AddAttribute(7, "ClearButton", true);
        builder.AddAttribute(8, "Placeholder", "Επιλογή...");
        builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<int?>(this,
            key => OnFilterChanged(new PropertyFilter(propertyName, key.ToString()))));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Turns a picked date into a filter on propertyName, formatted as yyyy-MM-dd. Clearing the
    /// picker gives null, and key?.ToString passes null itself, unlike the combo filter, which
    /// sends an empty string.
    /// </summary>
    private void AddDatePickerFilter(RenderTreeBuilder builder, int sequence, CalendarView bottomView, string format, string propertyName)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(0);
        builder.AddAttribute(1, "BottomView", bottomView);
        builder.AddAttribute(2, "Format", format);
        builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this,
            key => OnFilterChanged(new PropertyFilter(propertyName, key?.ToString("yyyy-MM-dd")))));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Column definitions passed to the grid as its GridColumns fragment; the numbers 96–147
    /// continue the page's sequence range.
    /// </summary>
    private void BuildGridColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridColumn>(96);
        builder.AddAttribute(97, "Field", "KatastasiYpologismou");
        builder.AddAttribute(98, "Title", "Κατάσταση");
        builder.AddAttribute(99, "Width", "120px");
        // The template receives the row as object; if the cast fails, an empty centred div is
        // rendered. Each known status gets its own icon, and a status not listed here also leaves
        // the div empty.
        builder.AddAttribute(100, "Template", (RenderFragment<object>)(context => cell =>
        {
            var item = context as KatastasiFmyDto;
            cell.OpenElement(101, "div");
            cell.AddAttribute(102, "class", "d-flex align-items-center justify-content-center");
            if (item != null)
            {
                switch (item.KatastasiYpologismou)
                {
                    case KatastasiYpologismouMisthodosias.Neos:
                        cell.AddMarkupContent(103, "<i class=\"fas fa-plus-circle k-color-info\"></i>");
                        break;
                    case KatastasiYpologismouMisthodosias.SeEpexergasia:
                        cell.AddMarkupContent(104, "<i class=\"fas fa-clock k-color-warning\"></i>");
                        break;
                    case KatastasiYpologismouMisthodosias.Oloklirothike:
                        cell.AddMarkupContent(105, "<i class=\"fas fa-check-circle k-color-success\"></i>");
                        break;
                    case KatastasiYpologismouMisthodosias.Sfalma:
                        cell.AddMarkupContent(106, "<i class=\"fas fa-times-circle k-color-error\"></i>");
                        break;
                    case KatastasiYpologismouMisthodosias.Kleidomenos:
                        cell.AddMarkupContent(107, "<i class=\"fas fa-lock k-color-dark\"></i>");
                        break;
                    // SeAnamoni shares the clock icon with SeEpexergasia and differs only in
                    // colour.
                    case KatastasiYpologismouMisthodosias.SeAnamoni:
                        cell.AddMarkupContent(108, "<i class=\"fas fa-clock k-color-primary\"></i>");
                        break;
                }
            }
            cell.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(110);
        builder.AddAttribute(111, "Field", "EidosArcheiouFmy");
        builder.AddAttribute(112, "Title", "Είδος Αρχείου");
        builder.AddAttribute(113, "Template", (RenderFragment<object>)(context => cell =>
        {
            var item = context as KatastasiFmyDto;
            // Shows the enum's description text instead of its raw name.
            cell.AddContent(114, item != null ? EnumHelper.GetDescription(item.EidosArcheiouFmy) : null);
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(116);
        builder.AddAttribute(117, "Field", "PeriodosKatastasisFmy");
        builder.AddAttribute(118, "Title", "Περίοδος Κατάστασης");
        builder.AddAttribute(119, "Template", (RenderFragment<object>)(context => cell =>
        {
            var item = context as KatastasiFmyDto;
            cell.AddContent(120, item != null ? EnumHelper.GetDescription(item.PeriodosKatastasisFmy) : null);
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(122);
        builder.AddAttribute(123, "Field", "Minas");
        builder.AddAttribute(124, "Title", "Μήνας");
        builder.AddAttribute(125, "Template", (RenderFragment<object>)(context => cell =>
        {
            var item = context as KatastasiFmyDto;
            if (item?.Minas != null)
            {
                // Year 1 and day 1 only fill the DateTime constructor, so that month Minas can be
                // formatted as the current culture's full month name; for example, 3 gives "March"
                // under an English culture. A value outside 1–12 makes the constructor throw.
                cell.AddContent(126, new DateTime(1, item.Minas.Value, 1).ToString("MMMM"));
            }
            else
            {
                // A missing month shows "-" rather than an empty cell.
                cell.AddContent(127, "-");
            }
        }));
        builder.CloseComponent();

        // No template, so the grid shows the Etos value as it is.
        builder.OpenComponent<GridColumn>(129);
        builder.AddAttribute(130, "Field", "Etos");
        builder.AddAttribute(131, "Title", "Έτος");
        builder.CloseComponent();

        // The actions column is bound to Id only so it has a field; its cells hold buttons, not
        // the value.
        builder.OpenComponent<GridColumn>(133);
        builder.AddAttribute(134, "Field", "Id");
        builder.AddAttribute(135, "Title", "Ενέργειες");
        builder.AddAttribute(136, "Width", "100px");
        builder.AddAttribute(137, "Resizable", false);
        builder.AddAttribute(138, "Template", (RenderFragment<object>)(context => cell =>
        {
            var itm = context as KatastasiFmyDto;
            cell.OpenComponent<NavLink>(139);
            cell.AddAttribute(140, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
            // Links to the edit page for the row; if the cast fails, the Id is missing and the
            // link ends in a bare slash.
            cell.AddAttribute(141, "href", $"/m/KatastaseisFmy/{itm?.Id}");
            cell.AddAttribute(142, "ChildContent", (RenderFragment)(link => link.AddMarkupContent(143, "<i class=\"fas fa-edit\"></i>")));
            cell.CloseComponent();
            // Locked (Kleidomenos) rows get no delete button; a null row compares unequal and
            // still gets one.
            if (itm?.KatastasiYpologismou != KatastasiYpologismouMisthodosias.Kleidomenos)
            {
                cell.OpenElement(144, "button");
                cell.AddAttribute(145, "class", "my-0 btn btn-sm btn-outline-danger");
                // The click only records the Id; the callback triggers a re-render that opens the
                // dialog, and the delete waits for OnConfirm.
                cell.AddAttribute(146, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IdToDelete = itm?.Id));
                cell.AddMarkupContent(147, "<i class=\"fas fa-trash-alt\"></i>");
                cell.CloseElement();
            }
        }));
        builder.CloseComponent();
    }
}
