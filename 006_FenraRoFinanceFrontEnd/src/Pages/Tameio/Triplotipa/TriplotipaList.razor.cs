/*
 * Shows the list page of triplicate receipts, with its whole render tree built by hand in code.
 * The page renders a head title, then an EgListViewer grid that loads rows through the injected
 * HTTP service. It also renders a modal TelerikWindow that hosts TriplotipaDetail for the chosen
 * row, and a PrintPreview while IsPrintingModalOpen is true. A row's edit button sets
 * SelectedItemId and IsCreateModalOpen, and closing the window clears both and rebinds the grid.
 * The ListViewer reference captured during render is read later by the print preview and by the
 * amount column's footer.
 */
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.Finance.FrontEnd.Shared.Extentions;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.FrontEnd.Shared.Printing;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using HeadTitle = Microsoft.AspNetCore.Components.Web.Extensions.Head.Title;

namespace FenraRo.Finance.FrontEnd.Pages.Tameio.Triplotipa;

/// <summary>
/// Both routes lead to this same page, and only an authorized user can reach it.
/// </summary>
[Authorize]
[Layout(typeof(Shared.Layouts.MainLayout))]
[Route("/esoda/triplotipa")]
[Route("/esoda/triplotipa/search")]
public class TriplotipaList : BaseEntityComponentList<TriplotipoListDto>
{
    /// <summary>
    /// The same service instance goes to the grid viewer as its data source and to PrintPreview as
    /// its print service.
    /// </summary>
    [Inject] public TriplotipaHttpService? TriplotipaHttpSrv { get; set; }

    private bool IsPrintingModalOpen { get; set; }

    /// <summary>
    /// Falls back to Esoda_Triplotipo when no printout type is chosen: with SelectedEktiposi null
    /// the value is Esoda_Triplotipo, and otherwise it is the chosen type.
    /// </summary>
    public TiposEggrafou TyposEgrafouId => SelectedEktiposi ?? TiposEggrafou.Esoda_Triplotipo;

    public TiposEggrafou? SelectedEktiposi { get; set; }

    /// <summary>
    /// Sequence numbers are fixed literals so Blazor's diffing can match frames between renders,
    /// and each nested fragment's builder numbers its own frames from 0.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HeadTitle>(0);
        builder.AddComponentParameter(1, "Value", "Τριπλότυπα Βεβαίωσης - Οικονομική");
        builder.CloseComponent();

        builder.OpenComponent<EgListViewer<TriplotipoListDto>>(2);
        builder.AddComponentParameter(3, "Title", "Τριπλότυπα Βεβαίωσης");
        builder.AddComponentParameter(4, "GridId", "TriplotipaList");
        builder.AddComponentParameter(5, "ViewId", "TriplotipaList");
        builder.AddComponentParameter(6, "HttpService", TriplotipaHttpSrv);
        builder.AddComponentParameter(7, "GridSelectionMode", GridSelectionMode.None);
        // The base class's OpenCreateModal is handed over as a delegate, so the viewer's create
        // button drives the same modal state.
        builder.AddComponentParameter(8, "OpenCreateModal", new Func<bool, Task>(OpenCreateModal));
        builder.AddComponentParameter(9, "SelectedItems", SelectedItems);
        // The viewer reports selection changes back here, and the print preview later reads the
        // first selected row.
        builder.AddComponentParameter(10, "SelectedItemsChanged",
            EventCallback.Factory.Create<IEnumerable<TriplotipoListDto>>(this, items => SelectedItems = items));
        builder.AddAttribute(11, "GridColumnsFragment", (RenderFragment)BuildGridColumns);
        builder.AddAttribute(12, "Legend", (RenderFragment)(legend =>
            legend.AddMarkupContent(0,
                "<legend class=\"d-flex flex-wrap my-2 gap-2\" style=\"font-size: 14px;\">" +
                "<span class=\"mr-1\"><i class=\"fa-solid fa-circle-check text-success fa-fw\"></i> ΕΓΚΥΡΟ</span>\r\n            " +
                "<span class=\"mr-1\"><i class=\"fas fa-times-rectangle text-warning fa-fw\"></i> ΑΚΥΡΩΤΙΚΟ</span>\r\n            " +
                "<span><i class=\"fa-solid fa-circle-xmark text-danger fa-fw\"></i> ΑΚΥΡΩΜΕΝΟ</span></legend>")));
        // ListViewer stays unset until this capture runs during the first render, which is why the
        // print preview reads it with a null-conditional.
        builder.AddComponentReferenceCapture(13, component => ListViewer = (EgListViewer<TriplotipoListDto>)component);
        builder.CloseComponent();

        builder.OpenComponent<TelerikWindow>(14);
        builder.AddComponentParameter(15, "Modal", true);
        // The window shows only when the flag is set and an id exists, since its content reads
        // SelectedItemId!.Value.
        builder.AddComponentParameter(16, "Visible", IsCreateModalOpen && SelectedItemId.HasValue);
        builder.AddComponentParameter(17, "Width", "95%");
        builder.AddComponentParameter(18, "Height", "95%");
        builder.AddComponentParameter(19, "Draggable", false);
        builder.AddAttribute(20, "WindowTitle", (RenderFragment)(title =>
            title.AddMarkupContent(0, "<strong>Δημιουργία/Προβολή Τριπλοτύπου</strong>")));
        builder.AddAttribute(21, "WindowContent", (RenderFragment)(content =>
        {
            content.OpenElement(0, "div");
            content.AddAttribute(1, "style", "min-height: 200px;");
            content.OpenComponent<TriplotipaDetail>(2);
            content.AddComponentParameter(3, "TriplotipoId", (long?)(int)SelectedItemId!.Value);
            content.AddComponentParameter(4, "InModal", true);
            // Saving or closing inside the detail view runs CloseCreateModal, so the grid is
            // rebound afterwards.
            content.AddComponentParameter(5, "CloseModal", EventCallback.Factory.Create<bool>(this, CloseCreateModal));
            content.CloseComponent();
            content.CloseElement();
        }));
        builder.AddAttribute(22, "WindowActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<WindowAction>(0);
            actions.AddComponentParameter(1, "Name", "Close");
            // The title-bar Close action runs the same close path as the detail view's own
            // callback.
            actions.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseCreateModal));
            actions.CloseComponent();
        }));
        builder.CloseComponent();

        // PrintPreview exists in the tree only while the flag is true, and its ClosePrint callback
        // clears the flag and re-renders, which removes it.
        if (IsPrintingModalOpen)
        {
            builder.OpenComponent<PrintPreview>(23);
            // Gives the id of the first selected row, or null when nothing is selected.
            builder.AddComponentParameter(24, "EntityId", SelectedItems?.FirstOrDefault()?.Id);
            // Passes the viewer's current filter criteria as the preview's starting filters, or
            // null before the viewer reference is captured.
            builder.AddComponentParameter(25, "InitialFilters", ListViewer?.FilterCriteria);
            builder.AddComponentParameter(26, "PrintHttpService", TriplotipaHttpSrv);
            builder.AddComponentParameter(27, "TyposEggrafouId", TyposEgrafouId);
            builder.AddComponentParameter(28, "HasFilters", false);
            builder.AddComponentParameter(29, "ClosePrint", EventCallback.Factory.Create<bool>(this, () =>
            {
                IsPrintingModalOpen = false;
                StateHasChanged();
            }));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Builds the columns fragment handed to the grid, with sequence numbers running 0–52 across
    /// all columns.
    /// </summary>
    private void BuildGridColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<GridColumn>(0);
        columns.AddComponentParameter(1, "Width", "40px");
        columns.AddComponentParameter(2, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Center);
        columns.AddComponentParameter(3, "Title", "");
        columns.AddAttribute(4, "Template", (RenderFragment<object>)(context => cell =>
        {
            // The row arrives as object, and the `as` cast plus `!` assume every grid row is a
            // TriplotipoListDto.
            var triplotipo = context as TriplotipoListDto;
            cell.OpenComponent<BasicEntityStatus>(0);
            // These two flags drive the status icon that the legend above explains.
            cell.AddComponentParameter(1, "IsAkyrotiko", triplotipo!.Akyrotiko);
            cell.AddComponentParameter(2, "IsEgkyro", triplotipo.EinaiEgkyro);
            cell.CloseComponent();
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(5);
        columns.AddComponentParameter(6, "Width", "80px");
        columns.AddComponentParameter(7, "Field", "SeiraAA");
        columns.AddComponentParameter(8, "Title", "Σ./ΑΑ");
        columns.AddComponentParameter(9, "Id", "SeiraAA");
        columns.AddAttribute(10, "Template", (RenderFragment<object>)(context => cell =>
        {
            var triplotipo = context as TriplotipoListDto;
            cell.OpenComponent<SeiraAALink>(0);
            // Links to the detail route for the row, so an Id of 42 gives /esoda/triplotipa/42.
            cell.AddComponentParameter(1, "RedirectUrl", $"/esoda/triplotipa/{triplotipo!.Id}");
            cell.AddComponentParameter(2, "Text", triplotipo.SeiraAA);
            cell.CloseComponent();
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(11);
        columns.AddComponentParameter(12, "Width", "100px");
        columns.AddComponentParameter(13, "Field", "HmerominiaEkdosis");
        columns.AddComponentParameter(14, "Title", "Ημ.Έκδοσης");
        columns.AddComponentParameter(15, "Id", "HmerominiaEkdosis");
        columns.AddAttribute(16, "Template", (RenderFragment<object>)(context => cell =>
            cell.AddContent(0, (context as TriplotipoListDto)!.HmerominiaEkdosis.ToString("dd/MM/yyyy"))));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(17);
        columns.AddComponentParameter(18, "Width", "100px");
        columns.AddComponentParameter(19, "Field", "Afora");
        columns.AddComponentParameter(20, "Title", "Αφορά");
        columns.AddComponentParameter(21, "Id", "Afora");
        // TruncatedText gives each text column a single-line cell with the full text on hover.
        columns.AddAttribute(22, "Template", TruncatedText(x => x.Afora));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(23);
        columns.AddComponentParameter(24, "Width", "200px");
        columns.AddComponentParameter(25, "Field", "Perigrafi");
        columns.AddComponentParameter(26, "Title", "Περιγραφή");
        columns.AddComponentParameter(27, "Id", "Perigrafi");
        columns.AddAttribute(28, "Template", TruncatedText(x => x.Perigrafi));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(29);
        columns.AddComponentParameter(30, "Width", "200px");
        columns.AddComponentParameter(31, "Field", "Eponymia");
        columns.AddComponentParameter(32, "Title", "Επωνυμία");
        columns.AddComponentParameter(33, "Id", "Eponymia");
        columns.AddAttribute(34, "Template", TruncatedText(x => x.Eponymia));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(35);
        columns.AddComponentParameter(36, "Width", "130px");
        columns.AddComponentParameter(37, "Field", "SinolikoPoso");
        columns.AddComponentParameter(38, "Title", "Ποσό");
        columns.AddComponentParameter(39, "Id", "SinolikoPoso");
        columns.AddComponentParameter(40, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
        columns.AddAttribute(41, "Template", (RenderFragment<object>)(context => cell =>
            cell.AddContent(0, (context as TriplotipoListDto)!.SinolikoPoso.ToCurrency())));
        // Shows the total that the viewer's current subset reports under the key SinolikoPoso, not
        // a sum of the rows on screen, and leaves the footer empty when Subset, Aggregates or that
        // key is absent.
        columns.AddAttribute(42, "FooterTemplate", (RenderFragment<FooterTemplateContext>)(context => footer =>
        {
            footer.OpenElement(0, "div");
            footer.AddAttribute(1, "class", "text-right");
            var total = string.Empty;
            if (ListViewer.Subset != null && ListViewer.Subset.Aggregates != null)
            {
                if (ListViewer.Subset.Aggregates.Any(x => x.Key == "SinolikoPoso"))
                {
                    // decimal.Parse reads the string with the current culture and throws if it
                    // cannot parse it, and with duplicate keys the first one wins.
                    total = decimal.Parse(ListViewer.Subset.Aggregates.First(x => x.Key == "SinolikoPoso").Value).ToCurrency();
                }
            }
            footer.AddContent(2, total);
            footer.CloseElement();
        }));
        columns.CloseComponent();

        // The action column is locked and kept out of resizing, the column menu, reordering and
        // the chooser, so it cannot be hidden or moved away.
        columns.OpenComponent<GridColumn>(43);
        columns.AddComponentParameter(44, "Title", "");
        columns.AddComponentParameter(45, "Locked", true);
        columns.AddComponentParameter(46, "Width", "100px");
        columns.AddComponentParameter(47, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Center);
        columns.AddComponentParameter(48, "Resizable", false);
        columns.AddComponentParameter(49, "ShowColumnMenu", false);
        columns.AddComponentParameter(50, "Reorderable", false);
        columns.AddComponentParameter(51, "VisibleInColumnChooser", false);
        columns.AddAttribute(52, "Template", (RenderFragment<object>)(item => cell =>
        {
            // Unlike the other templates, this is a direct cast, so a row of another type throws
            // here instead of becoming null.
            var trip = (TriplotipoListDto)item;
            cell.OpenElement(0, "button");
            cell.AddAttribute(1, "class", "btn btn-sm btn-primary m-0 mr-0");
            cell.AddAttribute(2, "type", "button");
            // Setting both the id and the flag meets the window's Visible condition, and
            // StateHasChanged renders it open.
            cell.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                SelectedItemId = trip.Id;
                IsCreateModalOpen = true;
                StateHasChanged();
            }));
            cell.AddMarkupContent(4, "<i class=\"fa-solid fa-pen-to-square fa-fw\"></i>");
            cell.CloseElement();
        }));
        columns.CloseComponent();
    }

    /// <summary>
    /// Returns a cell template for the given text field. The tooltip's div[title] selector picks up
    /// the title attribute on the div rendered next to it, so hovering shows the full text while
    /// text-truncate cuts the visible line. Each cell renders its own tooltip component.
    /// </summary>
    private static RenderFragment<object> TruncatedText(Func<TriplotipoListDto, string> selector)
    {
        return item => cell =>
        {
            var text = selector((item as TriplotipoListDto)!);
            cell.OpenComponent<TelerikTooltip>(0);
            cell.AddComponentParameter(1, "TargetSelector", "div[title]");
            cell.CloseComponent();
            cell.OpenElement(2, "div");
            cell.AddAttribute(3, "title", text);
            cell.AddAttribute(4, "class", "text-truncate");
            cell.AddContent(5, text);
            cell.CloseElement();
        };
    }

    /// <summary>
    /// Serves both as the detail view's bool callback and as the Close action's mouse callback,
    /// because EventCallback.Factory accepts a parameterless method for either.
    /// </summary>
    private void CloseCreateModal()
    {
        IsCreateModalOpen = false;
        // Clearing the id as well means a later flag change alone cannot reopen the window showing
        // the old receipt. The grid reads its rows again, so a triplicate saved in the window shows
        // in the list.
        SelectedItemId = null;
        // ListViewer is assumed set by now, and a missing Grid only skips the rebind.
        ListViewer.Grid?.Rebind();
        StateHasChanged();
    }
}
