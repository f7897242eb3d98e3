/*
 * Renders a list page of leave applications: a loading indicator, a Telerik grid that fetches its
 * rows through ReadItems, a row of status badges, a page-size toggle and a delete confirmation
 * dialog. The grid gets its columns from BuildGridColumns, which is passed in as a RenderFragment.
 * ErgazomenosId switches between two modes. When it has a value, the employee column is hidden and
 * edit links open in a new tab with no delete button. When it is empty, the employee column is
 * shown, editing uses in-app navigation, and deletion is offered when permitted. IdToDelete
 * controls whether the dialog is shown.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio;

[Authorize]
[Microsoft.AspNetCore.Components.Layout(typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
[Authorize]
public class AdeiologioList : AdeiologioListBase
{
    /// <summary>
    /// The sequence numbers are fixed per source position, because Blazor's diff matches render
    /// frames by them. BuildGridColumns uses 12–85, so the reference capture continues at 86 and
    /// the rest of the markup at 87 onward; new frames need unused numbers.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EgLoader>(0);
        builder.AddAttribute(1, "IsLoading", IsLoading);
        builder.CloseComponent();
        builder.AddMarkupContent(2, "\r\n\r\n");

        builder.OpenComponent<TelerikGrid<AitisiAdeiasListDto>>(3);
        builder.AddAttribute(4, "EnableLoaderContainer", false);
        builder.AddAttribute(5, "Resizable", true);
        builder.AddAttribute(6, "Pageable", true);
        builder.AddAttribute(7, "Sortable", true);
        builder.AddAttribute(8, "Reorderable", true);
        builder.AddAttribute(9, "PageSize", SelectedPageSize);
        // With OnRead wired, the grid holds no data of its own and calls ReadItems whenever it
        // needs a page, for example on paging or sorting.
        builder.AddAttribute(10, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(11, "GridColumns", (RenderFragment)BuildGridColumns);
        // Each render stores the live grid instance in Grid so other members can reach it after
        // the first render.
        builder.AddComponentReferenceCapture(86, value => Grid = (TelerikGrid<AitisiAdeiasListDto>)value);
        builder.CloseComponent();
        builder.AddMarkupContent(87, "\r\n");

        builder.OpenElement(88, "div");
        builder.AddAttribute(89, "class", "d-flex my-2 flex-wrap align-items-center justify-content-between");
        builder.OpenElement(90, "div");
        builder.AddAttribute(91, "class", "d-flex flex-wrap align-items-center");
        // When KatastaseisPairs is null, the null-conditional gives null and the comparison is
        // false, so an absent or empty collection renders an empty container.
        if (KatastaseisPairs?.Count > 0)
        {
            foreach (var pair in KatastaseisPairs)
            {
                // Each key is cast to KatastasiAitisis to choose the icon and colour, and the
                // pair's value is shown in bold beside the icon. The loop reuses sequence numbers
                // 92–98 on every pass, which is the normal Blazor pattern for loops.
                var katastasi = (KatastasiAitisis)pair.Key;
                builder.OpenElement(92, "span");
                builder.AddAttribute(93, "class", "badge badge-light mx-1");
                builder.OpenElement(94, "i");
                // The class is the icon string, then "text-" plus the colour string, then "fa-lg";
                // for example, a colour of "success" gives the class "text-success".
                builder.AddAttribute(95, "class", AdeiesUtils.KatastasiAitisisToIcon(katastasi) + " text-" + AdeiesUtils.KatastasiAitisisToColor(katastasi) + " fa-lg");
                builder.CloseElement();
                builder.AddMarkupContent(96, "\r\n                    ");
                builder.OpenElement(97, "strong");
                builder.AddContent(98, pair.Value);
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        builder.CloseElement();
        // The page-size selector is rendered only while pagination is enabled.
        if (!PaginationDisabled)
        {
            builder.OpenComponent<EgMultiToggleButton>(99);
            builder.AddAttribute(100, "Data", AvailablePageSizes);
            builder.AddAttribute(101, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            builder.AddAttribute(102, "Class", "pager");
            builder.AddAttribute(103, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, ps => PageSizeChanged(ps)));
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.AddMarkupContent(104, "\r\n\r\n\r\n");

        builder.OpenComponent<ConfirmationDialog>(105);
        // Confirming runs DeleteAitisiAdeias.
        builder.AddAttribute(106, "OnConfirm", EventCallback.Factory.Create(this, DeleteAitisiAdeias));
        // The dialog is visible exactly while IdToDelete holds a value. Cancel sets it back to
        // null, so the dialog closes on the next render.
        builder.AddAttribute(107, "Visible", IdToDelete.HasValue);
        builder.AddAttribute(108, "OnCancel", EventCallback.Factory.Create(this, (object _) => IdToDelete = null));
        builder.AddAttribute(109, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την αίτηση Αδείας;");
        builder.AddAttribute(110, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    private void BuildGridColumns(RenderTreeBuilder columns)
    {
        // The locked first column shows only a status icon for the row, built the same way as the
        // badges but with the class parts in a different order.
        columns.OpenComponent<GridColumn>(12);
        columns.AddAttribute(13, "Field", "Id");
        columns.AddAttribute(14, "Locked", true);
        columns.AddAttribute(15, "Title", "#");
        columns.AddAttribute(16, "Width", "80px");
        columns.AddAttribute(17, "Template", (RenderFragment<object>)(context => cell =>
        {
            // The "as" cast yields null for any context that is not an AitisiAdeiasListDto, and
            // the member access that follows would then throw.
            var item = context as AitisiAdeiasListDto;
            cell.OpenElement(18, "div");
            cell.AddAttribute(19, "class", "d-flex align-items-center");
            cell.OpenElement(20, "i");
            cell.AddAttribute(21, "class", "ml-2 " + AdeiesUtils.KatastasiAitisisToIcon(item.KatastasiAitisis) + " fa-lg text-" + AdeiesUtils.KatastasiAitisisToColor(item.KatastasiAitisis));
            cell.CloseElement();
            cell.CloseElement();
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(22, "\r\n        ");

        columns.OpenComponent<GridColumn>(23);
        columns.AddAttribute(24, "Field", "CreationTime");
        columns.AddAttribute(25, "Title", "Ημ.Δημιουργίας");
        columns.AddAttribute(26, "Width", "150px");
        columns.AddAttribute(27, "Template", (RenderFragment<object>)(context => cell =>
        {
            var item = context as AitisiAdeiasListDto;
            cell.OpenElement(28, "span");
            // In a custom format string, "/" is replaced by the current culture's date separator,
            // so the output varies with culture.
            cell.AddContent(29, item.CreationTime.ToString("dd/MM/yyyy"));
            cell.CloseElement();
        }));
        columns.CloseComponent();

        // The employee column appears only when the list is not limited to one ErgazomenosId.
        if (!ErgazomenosId.HasValue)
        {
            columns.OpenComponent<GridColumn>(30);
            columns.AddAttribute(31, "Field", "Eponimo");
            columns.AddAttribute(32, "Locked", true);
            columns.AddAttribute(33, "Title", "Εργαζόμενος");
            columns.AddAttribute(34, "Width", "400px");
            columns.AddAttribute(35, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = context as AitisiAdeiasListDto;
                // The text is Eponimo, a space, and Onoma, with OnomaPatros added in brackets when
                // it is not blank. For example, "A", "B" and " " give "A B", while "A", "B" and
                // "C" give "A B (C)".
                string text = item.Eponimo + " " + item.Onoma;
                if (!string.IsNullOrWhiteSpace(item.OnomaPatros))
                {
                    text = text + " (" + item.OnomaPatros + ")";
                }
                cell.OpenComponent<ErgazomenosNavigation>(36);
                // The explicit int? cast sets the parameter as a nullable int.
                cell.AddAttribute(37, "ErgazomenosId", (int?)item.ErgazomenosId);
                cell.AddAttribute(38, "Text", text);
                cell.CloseComponent();
            }));
            columns.CloseComponent();
        }

        columns.OpenComponent<GridColumn>(39);
        columns.AddAttribute(40, "Field", "PerigrafiDiastimataAdeias");
        columns.AddAttribute(41, "Title", "Διαστήματα Αδείας");
        columns.AddAttribute(42, "Template", (RenderFragment<object>)(context => cell =>
        {
            // Each entry goes on its own line, followed by a br. An empty collection leaves the
            // cell blank, and a null one would throw.
            foreach (string diastima in (context as AitisiAdeiasListDto).PerigrafiDiastimataAdeias)
            {
                cell.OpenElement(43, "span");
                cell.AddContent(44, diastima);
                cell.CloseElement();
                cell.AddMarkupContent(45, "\r\n                        <br>");
            }
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(46, "\r\n        ");

        columns.OpenComponent<GridColumn>(47);
        columns.AddAttribute(48, "Field", "ProtokolloAitisisArithmos");
        columns.AddAttribute(49, "Title", "Αρ. Πρωτ. Αίτησης");
        columns.AddAttribute(50, "Width", "180px");
        columns.AddAttribute(51, "Template", (RenderFragment<object>)(context => cell =>
        {
            var item = context as AitisiAdeiasListDto;
            cell.OpenElement(52, "span");
            cell.AddContent(53, item.ProtokolloAitisisArithmos);
            cell.CloseElement();
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(54, "\r\n        ");

        columns.OpenComponent<GridColumn>(55);
        columns.AddAttribute(56, "Field", "ProtokolloAitisisImerominia");
        columns.AddAttribute(57, "Title", "Ημ. Πρωτ. Αίτησης");
        columns.AddAttribute(58, "Width", "180px");
        columns.AddAttribute(59, "Template", (RenderFragment<object>)(context => cell =>
        {
            var item = context as AitisiAdeiasListDto;
            // When there is no protocol date, the cell is left empty.
            if (item.ProtokolloAitisisImerominia.HasValue)
            {
                cell.OpenElement(60, "span");
                cell.AddContent(61, item.ProtokolloAitisisImerominia.Value.ToString("dd/MM/yyyy"));
                cell.CloseElement();
            }
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(62, "\r\n        ");

        columns.OpenComponent<GridColumn>(63);
        // The actions column binds to Id again. It is locked, has a fixed width and cannot be
        // resized.
        columns.AddAttribute(64, "Field", "Id");
        columns.AddAttribute(65, "Locked", true);
        columns.AddAttribute(66, "Title", "Ενέργειες");
        columns.AddAttribute(67, "Width", "100px");
        columns.AddAttribute(68, "Resizable", false);
        columns.AddAttribute(69, "Template", (RenderFragment<object>)(context => cell =>
        {
            var itm = context as AitisiAdeiasListDto;
            cell.OpenElement(70, "div");
            cell.AddAttribute(71, "class", "d-flex align-items-center justify-content-center");
            // In per-employee mode, a plain anchor with target _blank opens the edit page in a new
            // tab and no delete button is rendered.
            if (ErgazomenosId.HasValue)
            {
                cell.OpenElement(72, "a");
                cell.AddAttribute(73, "class", "my-0 mr-1 btn btn-sm btn-info text-light");
                cell.AddAttribute(74, "href", $"/Adeiologio/AitisiAdeias/{itm.Id}");
                cell.AddAttribute(75, "target", "_blank");
                cell.AddMarkupContent(76, "<i class=\"fas fa-edit\"></i>");
                cell.CloseElement();
            }
            else
            {
                // Otherwise, NavLink navigates within the app to the same edit route.
                cell.OpenComponent<NavLink>(77);
                cell.AddAttribute(78, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
                cell.AddAttribute(79, "href", $"/Adeiologio/AitisiAdeias/{itm.Id}");
                cell.AddAttribute(80, "ChildContent", (RenderFragment)(link => link.AddMarkupContent(81, "<i class=\"fas fa-edit\"></i>")));
                cell.CloseComponent();
                // The delete button appears only when AitisiAdeiasPermisions.IsAllowedDelete
                // accepts this row together with the current user from _appStateSrv.
                if (AitisiAdeiasPermisions.IsAllowedDelete(itm, _appStateSrv.User))
                {
                    cell.OpenElement(82, "button");
                    cell.AddAttribute(83, "class", "my-0 btn btn-sm btn-outline-danger");
                    // The lambda captures itm, so each row's button passes its own item to
                    // OnDeleteClicked.
                    cell.AddAttribute(84, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => OnDeleteClicked(itm)));
                    cell.AddMarkupContent(85, "<i class=\"fas fa-trash-alt\"></i>");
                    cell.CloseElement();
                }
            }
            cell.CloseElement();
        }));
        columns.CloseComponent();
    }
}
