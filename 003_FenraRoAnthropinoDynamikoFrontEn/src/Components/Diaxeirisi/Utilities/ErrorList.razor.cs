/*
 * Shows a list of error records as a card holding a Telerik grid, built by hand in BuildRenderTree
 * rather than from Razor markup. The grid pages 15 rows at a time, sorts, resizes, filters through
 * a column menu and exports to Excel from a toolbar button. One column shows each person's surname
 * and name, with a button that opens that person's record in a new tab. Nothing renders until
 * Errors is set.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Utilities;

[Layout(typeof(LayoutChooser))]
public class ErrorList : ComponentBase
{
    /// <summary>
    /// The list is passed straight to the grid's Data, so paging, sorting, filtering and export all
    /// work on this in-memory list.
    /// </summary>
    [Parameter] public List<MazikiEnergeiaErrorDto> Errors { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Returning before any frame is opened leaves the output empty, so the card and its header
        // appear only once a list is supplied, even an empty one.
        if (Errors == null)
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card");
        // The header never changes, so it is added as one block of raw markup instead of separate
        // element frames.
        builder.AddMarkupContent(2, "<div class=\"card-header gradient-header text-light d-flex align-items-center justify-content-between\"><h4 class=\"card-title d-flex align-items-center justify-content-start mb-0\">Λίστα σφαλμάτων</h4></div>");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "card-body");

        // The sequence numbers are fixed literals so Blazor's diffing can match each frame to the
        // same call site between renders, and each one must keep its own value.
        builder.OpenComponent<TelerikGrid<MazikiEnergeiaErrorDto>>(5);
        builder.AddAttribute(6, "Data", Errors);
        builder.AddAttribute(7, "Pageable", true);
        builder.AddAttribute(8, "Sortable", true);
        builder.AddAttribute(9, "Resizable", true);
        builder.AddAttribute(10, "PageSize", 15);
        builder.AddAttribute(11, "FilterMode", GridFilterMode.FilterMenu);
        builder.AddAttribute(12, "GridToolBar", (RenderFragment)(toolBar =>
        {
            toolBar.OpenComponent<GridCommandButton>(13);
            // The ExcelExport command runs the export set up in GridExport below, so the button
            // has nothing to export without that fragment.
            toolBar.AddAttribute(14, "Command", "ExcelExport");
            toolBar.AddAttribute(15, "Icon", FontIcon.FileExcel);
            toolBar.AddAttribute(16, "ChildContent", (RenderFragment)(content => content.AddContent(17, "Excel")));
            toolBar.CloseComponent();
        }));
        builder.AddAttribute(18, "GridExport", (RenderFragment)(export =>
        {
            export.OpenComponent<GridExcelExport>(19);
            export.AddAttribute(20, "FileName", "SfalmataKladologio");
            // With AllPages set, the file holds every row of Errors, not only the 15 on the
            // current page.
            export.AddAttribute(21, "AllPages", true);
            export.CloseComponent();
        }));
        builder.AddAttribute(22, "GridColumns", (RenderFragment)(columns =>
        {
            columns.OpenComponent<GridColumn>(23);
            columns.AddAttribute(24, "Title", "ΑΦΜ");
            columns.AddAttribute(25, "Field", "Afm");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(27);
            columns.AddAttribute(28, "Title", "Κωδικός");
            columns.AddAttribute(29, "Field", "Kodikos");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(31);
            columns.AddAttribute(32, "Title", "Εργαζόμενος");
            columns.AddAttribute(33, "Field", "ErgazomenosId");
            // The displayed text comes from this template, but Field ErgazomenosId still drives
            // sorting and filtering for the column. For ErgazomenosId 42, the link points to
            // /Ergazomenos/42.
            columns.AddAttribute(34, "Template", (RenderFragment<object>)(context => template =>
            {
                var error = context as MazikiEnergeiaErrorDto;
                template.OpenElement(35, "span");
                template.AddContent(36, error.Eponimo);
                template.AddContent(37, " ");
                template.AddContent(38, error.Onoma);
                template.CloseElement();
                template.OpenElement(40, "a");
                template.AddAttribute(41, "class", "m-0 ml-1 btn btn-sm btn-primary");
                template.AddAttribute(42, "target", "_blank");
                template.AddAttribute(43, "href", $"/Ergazomenos/{error.ErgazomenosId}");
                template.AddMarkupContent(44, "<i class=\"fas fa-external-link-alt text-white\"></i>");
                template.CloseElement();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(46);
            columns.AddAttribute(47, "Title", "Όνομα Πατρός");
            columns.AddAttribute(48, "Field", "Patronimo");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(50);
            columns.AddAttribute(51, "Title", "Είδος Σύμβασης");
            columns.AddAttribute(52, "Field", "EidosSymvasisPerigrafi");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(54);
            columns.AddAttribute(55, "Title", "Κλάδος");
            columns.AddAttribute(56, "Field", "KladosPerigrafi");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(58);
            columns.AddAttribute(59, "Title", "Ειδικότητα");
            columns.AddAttribute(60, "Field", "EidikotitaPerigrafi");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(62);
            columns.AddAttribute(63, "Title", "Σφάλμα");
            columns.AddAttribute(64, "Field", "ErrorMessage");
            columns.CloseComponent();
        }));
        builder.CloseComponent();

        // Closes the card-body div and then the outer card div, the reverse of the order they were
        // opened.
        builder.CloseElement();
        builder.CloseElement();
    }
}
