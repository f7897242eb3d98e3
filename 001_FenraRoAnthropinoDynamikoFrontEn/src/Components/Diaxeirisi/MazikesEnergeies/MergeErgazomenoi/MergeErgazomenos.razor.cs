/*
 * Shows the employee records picked for merging as a card with three parts: a header naming the
 * main record, a button that opens the merge detail page in a new tab, and a Telerik grid of every
 * record. OnParametersSet builds the button's Url from the main record's id and the ids of all
 * other rows. Picking another row in the grid's first column calls OnKyriaKartelaChanged. That
 * method writes the new main record into Model, rebuilds Url the same way and re-renders.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi;

[Layout(typeof(LayoutChooser))]
public class MergeErgazomenos : ComponentBase
{
    /// <summary>
    /// Supplies the records (Ergazomenoi), the main record's id and its snapshot
    /// (KiriaKartelaErgazomenou). Both the render pass and the link URL read it, and the
    /// main-record fields are overwritten when the user picks another row.
    /// </summary>
    [Parameter] public MergeErgazomenosListDto Model { get; set; }

    [Inject] public NavigationManager NavigationManager { get; set; }

    /// <summary>
    /// Target of the merge button. It stays null until OnParametersSet runs with a non-null Model,
    /// and it is recomputed after each change of main record.
    /// </summary>
    public string Url { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "shadow-sm border rounded w-100 mb-2");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-header gradient-header py-1 d-flex flex-row");
        builder.OpenElement(4, "h4");
        builder.AddAttribute(5, "class", "card-title py-1 my-auto mr-auto");
        // Header reads surname, space, name, comma, father's name, all from the current
        // main-record snapshot.
        builder.AddContent(6, Model.KiriaKartelaErgazomenou.Eponimo);
        builder.AddContent(7, " ");
        builder.AddContent(8, Model.KiriaKartelaErgazomenou.Onoma);
        builder.AddContent(9, ", ");
        builder.AddContent(10, Model.KiriaKartelaErgazomenou.OnomaPatros);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "card card-body");

        builder.OpenElement(14, "a");
        builder.AddAttribute(15, "href", Url);
        builder.AddAttribute(16, "target", "_blank");
        builder.AddAttribute(17, "class", "btn btn-primary ml-auto mr-2 mb-2");
        builder.AddMarkupContent(18, "\r\n            Συγχώνευση\r\n        ");
        builder.CloseElement();

        builder.OpenComponent<TelerikGrid<ErgazomenosMisthodosiaSnapshotDto>>(20);
        builder.AddAttribute(21, "Data", Model.Ergazomenoi);
        builder.AddAttribute(22, "GridColumns", (RenderFragment)(columns =>
        {
            columns.OpenComponent<GridColumn>(23);
            columns.AddAttribute(24, "Field", "ErgazomenosId");
            columns.AddAttribute(25, "Title", "Κύρια Καρτέλα");
            // Rows other than the main record get a checkbox, and the main record gets a check
            // icon. The checkbox Value sits inside the branch where the ids differ, so it is
            // always false: ticking a box means "make this row the main record", not a toggle.
            columns.AddAttribute(26, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = context as ErgazomenosMisthodosiaSnapshotDto;

                cell.OpenElement(27, "div");
                cell.AddAttribute(28, "class", "d-flex align-items-center justify-content-center");
                if (item.ErgazomenosId != Model.KiriaKartelaErgazomenosId)
                {
                    cell.OpenComponent<TelerikCheckBox<bool>>(29);
                    cell.AddAttribute(30, "Value", item.ErgazomenosId == Model.KiriaKartelaErgazomenosId);
                    // The lambda captures this row's item, so each checkbox passes its own
                    // ErgazomenosId. The checkbox's new value is not used.
                    cell.AddAttribute(31, "OnChange", EventCallback.Factory.Create<object>(this, () => OnKyriaKartelaChanged(item.ErgazomenosId)));
                    cell.CloseComponent();
                }
                else
                {
                    cell.AddMarkupContent(32, "<i class=\"success fas fa-check-circle\"></i>");
                }
                cell.CloseElement();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(34);
            columns.AddAttribute(35, "Field", "KatastasiErgazomenou");
            columns.AddAttribute(36, "Title", "Κατάσταση");
            columns.AddAttribute(37, "Template", (RenderFragment<object>)(context => cell =>
            {
                // The cell shows the status description instead of the raw KatastasiErgazomenou
                // value named in Field.
                var ergazomenos = context as ErgazomenosMisthodosiaSnapshotDto;
                cell.AddContent(38, ergazomenos.KatastasiErgazomenouDescription);
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(40);
            columns.AddAttribute(41, "Field", "Kodikos");
            columns.AddAttribute(42, "Title", "Κωδικός");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(44);
            columns.AddAttribute(45, "Field", "Eponimo");
            columns.AddAttribute(46, "Title", "Επώνυμο");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(48);
            columns.AddAttribute(49, "Field", "Onoma");
            columns.AddAttribute(50, "Title", "Όνομα");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(52);
            columns.AddAttribute(53, "Field", "Afm");
            columns.AddAttribute(54, "Title", "ΑΦΜ");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(56);
            columns.AddAttribute(57, "Field", "Amka");
            columns.AddAttribute(58, "Title", "ΑΜΚΑ");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(60);
            columns.AddAttribute(61, "Field", "OnomaPatros");
            columns.AddAttribute(62, "Title", "Όνομα Πατρός");
            columns.CloseComponent();
        }));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
        if (Model != null)
        {
            // Example: rows with ids 5, 7 and 9 and main id 7 give [5, 9]. The main record is left
            // out here because it is sent only as KyriosErgazomenosId.
            var mergeWithErgazomenoiIds = Model.Ergazomenoi
                .Where(e => e.ErgazomenosId != Model.KiriaKartelaErgazomenosId)
                .Select(e => e.ErgazomenosId)
                .ToArray();

            // The path is resolved against the app's base URI, and the array value becomes one
            // ErgazomenoiIds query parameter per id.
            Url = NavigationManager.GetUriWithQueryParameters("/MergeErgazomenosDetail", new Dictionary<string, object>
            {
                { "KyriosErgazomenosId", Model.KiriaKartelaErgazomenosId },
                { "ErgazomenoiIds", mergeWithErgazomenoiIds }
            });
        }

        base.OnParametersSet();
    }

    private void OnKyriaKartelaChanged(int ergazomenosId)
    {
        // The id is stored before the filter below runs, because that filter reads
        // Model.KiriaKartelaErgazomenosId and must leave out the newly chosen row.
        Model.KiriaKartelaErgazomenosId = ergazomenosId;

        // The id comes from a row of this same list, so the lookup finds that row's snapshot,
        // which the header then shows.
        Model.KiriaKartelaErgazomenou = Model.Ergazomenoi
            .FirstOrDefault(e => e.ErgazomenosId == ergazomenosId);

        if (Model != null)
        {
            var mergeWithErgazomenoiIds = Model.Ergazomenoi
                .Where(e => e.ErgazomenosId != Model.KiriaKartelaErgazomenosId)
                .Select(e => e.ErgazomenosId)
                .ToArray();

            Url = NavigationManager.GetUriWithQueryParameters("/MergeErgazomenosDetail", new Dictionary<string, object>
            {
                { "KyriosErgazomenosId", ergazomenosId },
                { "ErgazomenoiIds", mergeWithErgazomenoiIds }
            });
        }

        // Re-renders so the check icon, the header name and the button's Url reflect the new main
        // record.
        StateHasChanged();
    }
}
