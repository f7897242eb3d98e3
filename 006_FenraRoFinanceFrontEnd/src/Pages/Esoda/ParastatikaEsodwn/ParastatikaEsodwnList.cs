/*
 * Renders the income documents list page. It sets the browser title and hosts an EgListViewer grid
 * of TriplotipoListDto rows served by ParastatikaEsodwnHttpService. It also adds a modal
 * TelerikWindow holding ParastatikaEsodwnDetail, and a PrintPreview that appears only on demand.
 * Column templates read each row by casting the grid context to TriplotipoListDto. The edit button
 * in each row writes SelectedItemId and IsCreateModalOpen, and these decide on the next render
 * whether the window shows; closing the window clears both and rebinds the grid through the
 * ListViewer reference captured from the viewer. PrintPreview is rendered only while
 * IsPrintingModalOpen is true, which the print menu handler sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Extentions;
using FenraRo.Finance.FrontEnd.Shared.Printing;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using HeadTitle = Microsoft.AspNetCore.Components.Web.Extensions.Head.Title;
using ListMenuItem = FenraRo.Finance.FrontEnd.ViewModels.MenuItem;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.ParastatikaEsodwn;

public partial class ParastatikaEsodwnList
{
    /// <summary>
    /// The integer passed with each frame is its Blazor sequence number, which the renderer uses to
    /// diff one render against the next. Each number must stay unique and fixed within this method,
    /// so new frames need fresh numbers rather than reusing or shifting existing ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The head Title component sets the browser tab text for this page.
        builder.OpenComponent<HeadTitle>(0);
        builder.AddComponentParameter(1, "Value", "Παραστατικά Εσόδων - Οικονομική");
        builder.CloseComponent();

        // Component parameters are matched by name, so each string here must equal a parameter
        // declared on EgListViewer; GridId and ViewId both carry the page name.
        builder.OpenComponent<EgListViewer<TriplotipoListDto>>(2);
        builder.AddComponentParameter(3, "Title", "Παραστατικά Εσόδων");
        builder.AddComponentParameter(4, "GridId", "ParastatikaEsodwnList");
        builder.AddComponentParameter(5, "ViewId", "ParastatikaEsodwnList");
        builder.AddComponentParameter(6, "HttpService", ParastatikaEsodwnHttpService);
        builder.AddComponentParameter(7, "GridSelectionMode", GridSelectionMode.None);
        builder.AddComponentParameter(8, "OnEktyposeisMenuItemClicked", new Func<ListMenuItem, Task>(OnEktyposeisMenuItemClicked));
        builder.AddComponentParameter(9, "OpenCreateModal", new Func<bool, Task>(OpenCreateModal));
        builder.AddComponentParameter(10, "SelectedItems", SelectedItems);
        // Two-way binding: when the viewer reports a new selection, this callback stores it in
        // SelectedItems. Because the EventCallback is created with this page as receiver, the page
        // re-renders and passes the new value back down.
        builder.AddComponentParameter(11, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<TriplotipoListDto>>(this, value =>
        {
            SelectedItems = value;
        }));
        // Columns appear in the grid in the order they are opened here. Each Field and Id names a
        // TriplotipoListDto property, which the Telerik grid uses for its sorting and filtering on
        // that column.
        builder.AddAttribute(12, "GridColumnsFragment", (RenderFragment)(columns =>
        {
            columns.OpenComponent<GridColumn>(13);
            columns.AddComponentParameter(14, "Width", "130px");
            columns.AddComponentParameter(15, "TextAlign", ColumnTextAlign.Center);
            columns.AddComponentParameter(16, "Title", "Κατάσταση");
            // Status cell: BasicEntityStatus receives the row's Akyrotiko and EinaiEgkyro flags,
            // and the Legend fragment below lists the three states its icons stand for.
            columns.AddAttribute(17, "Template", (RenderFragment<object>)(context => cell =>
            {
                TriplotipoListDto f = context as TriplotipoListDto;
                cell.OpenComponent<BasicEntityStatus>(18);
                cell.AddComponentParameter(19, "IsAkyrotiko", f.Akyrotiko);
                cell.AddComponentParameter(20, "IsEgkyro", f.EinaiEgkyro);
                cell.CloseComponent();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(21);
            columns.AddComponentParameter(22, "Width", "100px");
            columns.AddComponentParameter(23, "Field", "SeiraAA");
            columns.AddComponentParameter(24, "Title", "Σειρά/ΑΑ");
            columns.AddComponentParameter(25, "Id", "SeiraAA");
            columns.AddAttribute(26, "Template", (RenderFragment<object>)(context => cell =>
            {
                TriplotipoListDto i = context as TriplotipoListDto;
                cell.OpenComponent<SeiraAALink>(27);
                // Links to the document's own route, built from its Id; for example, Id 42 gives
                // /esoda/parastatikaesodwn/42.
                cell.AddComponentParameter(28, "RedirectUrl", $"/esoda/parastatikaesodwn/{i.Id}");
                cell.AddComponentParameter(29, "Text", i.SeiraAA);
                cell.CloseComponent();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(30);
            columns.AddComponentParameter(31, "Width", "180px");
            columns.AddComponentParameter(32, "Field", "EidosParastatikouPerigrafi");
            columns.AddComponentParameter(33, "Title", "Είδος Παραστατικού");
            columns.AddComponentParameter(34, "Id", "EidosParastatikouPerigrafi");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(35);
            columns.AddComponentParameter(36, "Width", "150px");
            columns.AddComponentParameter(37, "TextAlign", ColumnTextAlign.Center);
            columns.AddComponentParameter(38, "Field", "HmerominiaEkdosis");
            columns.AddComponentParameter(39, "Title", "Ημ. Έκδοσης");
            columns.AddComponentParameter(40, "Id", "HmerominiaEkdosis");
            columns.AddAttribute(41, "Template", (RenderFragment<object>)(context => cell =>
            {
                // Formats the issue date with the custom pattern dd/MM/yyyy (two-digit day,
                // two-digit month, four-digit year) instead of the column's default formatting.
                cell.AddContent(42, (context as TriplotipoListDto).HmerominiaEkdosis.ToString("dd/MM/yyyy"));
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(43);
            columns.AddComponentParameter(44, "Width", "200px");
            columns.AddComponentParameter(45, "Field", "Eponymia");
            columns.AddComponentParameter(46, "Title", "Επωνυμία");
            columns.AddComponentParameter(47, "Id", "Eponymia");
            // Name cell: the text-truncate class cuts long names short, and the title attribute
            // keeps the full name. Each cell renders its own TelerikTooltip targeting div elements
            // that carry a title, so hovering shows the whole text.
            columns.AddAttribute(48, "Template", (RenderFragment<object>)(item => cell =>
            {
                cell.OpenComponent<TelerikTooltip>(49);
                cell.AddComponentParameter(50, "TargetSelector", "div[title]");
                cell.CloseComponent();
                cell.OpenElement(51, "div");
                cell.AddAttribute(52, "title", (item as TriplotipoListDto).Eponymia);
                cell.AddAttribute(53, "class", "text-truncate");
                cell.AddContent(54, (item as TriplotipoListDto).Eponymia);
                cell.CloseElement();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(55);
            columns.AddComponentParameter(56, "Width", "100px");
            columns.AddComponentParameter(57, "TextAlign", ColumnTextAlign.Center);
            columns.AddComponentParameter(58, "Field", "AFM");
            columns.AddComponentParameter(59, "Title", "ΑΦΜ");
            columns.AddComponentParameter(60, "Id", "AFM");
            columns.CloseComponent();

            // Description column, given no fixed width unlike the other data columns. It uses the
            // same truncate-plus-tooltip cell as the name column.
            columns.OpenComponent<GridColumn>(61);
            columns.AddComponentParameter(62, "Field", "Perigrafi");
            columns.AddComponentParameter(63, "Title", "Περιγραφή");
            columns.AddComponentParameter(64, "Id", "Perigrafi");
            columns.AddAttribute(65, "Template", (RenderFragment<object>)(item => cell =>
            {
                cell.OpenComponent<TelerikTooltip>(66);
                cell.AddComponentParameter(67, "TargetSelector", "div[title]");
                cell.CloseComponent();
                cell.OpenElement(68, "div");
                cell.AddAttribute(69, "title", (item as TriplotipoListDto).Perigrafi);
                cell.AddAttribute(70, "class", "text-truncate");
                cell.AddContent(71, (item as TriplotipoListDto).Perigrafi);
                cell.CloseElement();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(72);
            columns.AddComponentParameter(73, "Width", "130px");
            columns.AddComponentParameter(74, "Field", "SinolikoPoso");
            columns.AddComponentParameter(75, "Title", "Ποσό");
            columns.AddComponentParameter(76, "Id", "SinolikoPoso");
            columns.AddComponentParameter(77, "TextAlign", ColumnTextAlign.Right);
            columns.AddAttribute(78, "Template", (RenderFragment<object>)(context => cell =>
            {
                // Row amounts go through ToCurrency, as does the footer total below, so both are
                // formatted alike.
                cell.AddContent(79, (context as TriplotipoListDto).SinolikoPoso.ToCurrency());
            }));
            // The footer total is read from the viewer's Subset aggregates under the key
            // SinolikoPoso rather than summed here from the rows. If Subset or Aggregates is null,
            // or the key is absent, the footer stays empty.
            columns.AddAttribute(80, "FooterTemplate", (RenderFragment<FooterTemplateContext>)(context => footer =>
            {
                footer.OpenElement(81, "div");
                footer.AddAttribute(82, "class", "text-right");
                string athroisma = string.Empty;
                if (ListViewer.Subset is not null)
                {
                    if (ListViewer.Subset.Aggregates is not null)
                    {
                        if (ListViewer.Subset.Aggregates.Any(x => x.Key == "SinolikoPoso"))
                        {
                            // The aggregate value is a string parsed by decimal.Parse under the
                            // current culture, so text it cannot read throws while the footer
                            // renders. For example, "1500" becomes 1500m before ToCurrency formats
                            // it.
                            athroisma = decimal.Parse(ListViewer.Subset.Aggregates.First(x => x.Key == "SinolikoPoso").Value).ToCurrency();
                        }
                    }
                }
                footer.AddContent(83, athroisma);
                footer.CloseElement();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(84);
            columns.AddComponentParameter(85, "Width", "140px");
            columns.AddComponentParameter(86, "Field", "Eispraxthen");
            columns.AddComponentParameter(87, "Title", "Εισπραχθέν");
            columns.AddComponentParameter(88, "Id", "Eispraxthen");
            columns.AddComponentParameter(89, "TextAlign", ColumnTextAlign.Right);
            columns.AddAttribute(90, "Template", (RenderFragment<object>)(context => cell =>
            {
                cell.AddContent(91, (context as TriplotipoListDto).Eispraxthen.ToCurrency());
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(92);
            columns.AddComponentParameter(93, "Width", "200px");
            columns.AddComponentParameter(94, "Field", "Ypalilos");
            columns.AddComponentParameter(95, "Title", "Υπάλληλος");
            columns.AddComponentParameter(96, "Id", "Ypalilos");
            columns.CloseComponent();

            // Action column: locked and not resizable, reorderable, or listed in the column menu
            // or chooser, so the edit button stays in place and the user cannot hide it.
            columns.OpenComponent<GridColumn>(97);
            columns.AddComponentParameter(98, "Title", "");
            columns.AddComponentParameter(99, "Locked", true);
            columns.AddComponentParameter(100, "Width", "100px");
            columns.AddComponentParameter(101, "TextAlign", ColumnTextAlign.Center);
            columns.AddComponentParameter(102, "Resizable", false);
            columns.AddComponentParameter(103, "ShowColumnMenu", false);
            columns.AddComponentParameter(104, "Reorderable", false);
            columns.AddComponentParameter(105, "VisibleInColumnChooser", false);
            columns.AddAttribute(106, "Template", (RenderFragment<object>)(item => cell =>
            {
                TriplotipoListDto apod = (TriplotipoListDto)item;
                cell.OpenElement(107, "button");
                cell.AddAttribute(108, "class", "btn btn-sm btn-primary m-0 mr-0");
                cell.AddAttribute(109, "type", "button");
                // The lambda captures this row's apod, so each button opens its own document.
                // Setting both fields and then calling StateHasChanged makes the next render show
                // the window for that Id.
                cell.AddAttribute(110, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                {
                    SelectedItemId = apod.Id;
                    IsCreateModalOpen = true;
                    StateHasChanged();
                }));
                cell.AddMarkupContent(111, "<i class=\"fa-solid fa-pen-to-square fa-fw\"></i>");
                cell.CloseElement();
            }));
            columns.CloseComponent();
        }));
        // Legend markup lists the valid, cancelling and cancelled icons that the status column
        // shows.
        builder.AddAttribute(112, "Legend", (RenderFragment)(legend =>
        {
            legend.AddMarkupContent(113, "<legend class=\"d-flex flex-wrap my-2 gap-2\" style=\"font-size: 14px;\"><span class=\"mr-1\"><i class=\"fa-solid fa-circle-check text-success fa-fw\"></i> ΕΓΚΥΡΟ</span>\r\n            <span class=\"mr-1\"><i class=\"fas fa-times-rectangle text-warning fa-fw\"></i> ΑΚΥΡΩΤΙΚΟ</span>\r\n            <span><i class=\"fa-solid fa-circle-xmark text-danger fa-fw\"></i> ΑΚΥΡΩΜΕΝΟ</span></legend>");
        }));
        // Stores the viewer instance once it is created. The footer, the close handlers, the print
        // filters and OnAfterRender all reach the viewer through ListViewer.
        builder.AddComponentReferenceCapture(114, value =>
        {
            ListViewer = (EgListViewer<TriplotipoListDto>)value;
        });
        builder.CloseComponent();

        builder.OpenComponent<TelerikWindow>(115);
        builder.AddComponentParameter(116, "Modal", true);
        // The window is visible only when the open flag is set and an Id is selected; the content
        // below reads SelectedItemId.Value.
        builder.AddComponentParameter(117, "Visible", IsCreateModalOpen && SelectedItemId.HasValue);
        builder.AddComponentParameter(118, "Width", "95%");
        builder.AddComponentParameter(119, "Height", "95%");
        builder.AddComponentParameter(120, "Draggable", false);
        builder.AddAttribute(121, "WindowTitle", (RenderFragment)(title =>
        {
            title.AddMarkupContent(122, "<strong>Δημιουργία/Προβολή Παραστατικού</strong>");
        }));
        builder.AddAttribute(123, "WindowContent", (RenderFragment)(content =>
        {
            content.OpenElement(124, "div");
            content.AddAttribute(125, "style", "min-height: 200px;");
            content.OpenComponent<ParastatikaEsodwnDetail>(126);
            content.AddComponentParameter(127, "ParastatikaEsodwnId", (long?)(int)SelectedItemId.Value);
            content.AddComponentParameter(128, "InModal", true);
            // Closing from the detail resets the flag and the Id, then rebinds the grid so changes
            // made in the window show in the list, and re-renders. The bool the detail passes back
            // is ignored.
            content.AddComponentParameter(129, "CloseModal", EventCallback.Factory.Create<bool>(this, () =>
            {
                IsCreateModalOpen = false;
                SelectedItemId = null;
                ListViewer.Grid?.Rebind();
                StateHasChanged();
            }));
            content.CloseComponent();
            content.CloseElement();
        }));
        builder.AddAttribute(130, "WindowActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<WindowAction>(131);
            actions.AddComponentParameter(132, "Name", "Close");
            // The window's Close action runs the same reset as CloseModal above.
            actions.AddComponentParameter(133, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                IsCreateModalOpen = false;
                SelectedItemId = null;
                ListViewer.Grid?.Rebind();
                StateHasChanged();
            }));
            actions.CloseComponent();
        }));
        builder.CloseComponent();

        // PrintPreview is in the render tree only while IsPrintingModalOpen is true, so closing it
        // removes the component and the next open creates a new instance.
        if (IsPrintingModalOpen)
        {
            builder.OpenComponent<PrintPreview>(134);
            // EntityId is the Id of the first selected row, or null when nothing is selected.
            // TyposEgrafouId carries the type chosen from the print menu, or the list default.
            builder.AddComponentParameter(135, "EntityId", SelectedItems?.FirstOrDefault()?.Id);
            builder.AddComponentParameter(136, "InitialFilters", ListViewer?.FilterCriteria);
            builder.AddComponentParameter(137, "PrintHttpService", ParastatikaEsodwnHttpService);
            builder.AddComponentParameter(138, "TyposEggrafouId", TyposEgrafouId);
            builder.AddComponentParameter(139, "HasFilters", true);
            builder.AddComponentParameter(140, "ClosePrint", EventCallback.Factory.Create<bool>(this, () =>
            {
                IsPrintingModalOpen = false;
                StateHasChanged();
            }));
            builder.CloseComponent();
        }
    }
}
