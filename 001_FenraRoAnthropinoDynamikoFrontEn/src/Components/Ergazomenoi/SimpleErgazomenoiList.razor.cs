/*
 * Renders a Telerik grid of the employee snapshot list supplied by the parent and lets the user
 * drop rows from it. BuildRenderTree sets up paging, sorting, resizing and reordering, and gives
 * the grid BuildColumns as its column fragment. BuildColumns adds each column through AddColumn,
 * three of them with per-cell templates. The actions template links to the employee's page in a
 * new tab and wires a delete button to RemoveErgazomeno. RemoveErgazomeno edits that same list,
 * reports it through the change callback and re-renders.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Ergazomenoi
{
    [Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
    public class SimpleErgazomenoiList : ComponentBase
    {
        [Parameter]
        public List<ErgazomenosMisthodosiaSnapshotDto> SelectedErgazomenoi { get; set; }

        [Parameter]
        public EventCallback<List<ErgazomenosMisthodosiaSnapshotDto>> OnSelectedErgazomenoiChange { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Fixed sequence numbers 0 to 7 let Blazor's diff match the grid's attributes between
            // renders; Data is the parent's list reference itself.
            builder.OpenComponent<TelerikGrid<ErgazomenosMisthodosiaSnapshotDto>>(0);
            builder.AddAttribute(1, "Data", SelectedErgazomenoi);
            builder.AddAttribute(2, "Pageable", true);
            builder.AddAttribute(3, "Sortable", true);
            builder.AddAttribute(4, "Resizable", true);
            builder.AddAttribute(5, "Reorderable", true);
            builder.AddAttribute(6, "PageSize", 10);
            // Casting the method group to RenderFragment lets the grid call BuildColumns with its
            // own builder when it builds its column set.
            builder.AddAttribute(7, "GridColumns", (RenderFragment)BuildColumns);
            builder.CloseComponent();
        }

        private void BuildColumns(RenderTreeBuilder builder)
        {
            AddColumn(builder, 10, "KatastasiErgazomenou", "Κατάσταση", "100px", StatusTemplate);
            AddColumn(builder, 20, "Kodikos", "Κωδ.", "100px", KodikosTemplate);
            AddColumn(builder, 30, "Eponimo", "Επώνυμο", "150px");
            AddColumn(builder, 40, "Onoma", "Όνομα", "150px");
            AddColumn(builder, 50, "OnomaPatros", "Όνομα Πατέρα", "150px");
            AddColumn(builder, 60, "OnomaMitros", "Όνομα Μητέρας", "150px");
            AddColumn(builder, 70, "Afm", "Α.Φ.Μ.", "100px");
            AddColumn(builder, 80, "ErgazomenosId", "", "100px", ActionsTemplate, true);
        }

        /// <summary>
        /// Each column takes sequence to sequence+5, so callers step by 10 to keep the ranges
        /// apart; for example, the actions column at 80 uses 80 for the column, 84 for Locked and
        /// 85 for Template. Attributes not requested are left out, so the grid's defaults apply.
        /// </summary>
        private static void AddColumn(RenderTreeBuilder builder, int sequence, string field, string title, string width,
            RenderFragment<object> template = null, bool locked = false)
        {
            builder.OpenComponent<GridColumn>(sequence);
            builder.AddAttribute(sequence + 1, "Field", field);
            builder.AddAttribute(sequence + 2, "Title", title);
            builder.AddAttribute(sequence + 3, "Width", width);
            if (locked)
            {
                builder.AddAttribute(sequence + 4, "Locked", true);
            }
            if (template != null)
            {
                builder.AddAttribute(sequence + 5, "Template", template);
            }
            builder.CloseComponent();
        }

        /// <summary>
        /// Cell templates receive the row as object and cast it back, so they rely on the grid
        /// passing ErgazomenosMisthodosiaSnapshotDto rows.
        /// </summary>
        private RenderFragment StatusTemplate(object context) => builder =>
        {
            var item = context as ErgazomenosMisthodosiaSnapshotDto;
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex align-items-center justify-content-center");
            // Any status other than Energos shows the red cross; the two branches use different
            // sequence numbers, so the diff treats them as distinct content.
            if (item.KatastasiErgazomenou == KatastasiErgazomenou.Energos)
            {
                builder.AddMarkupContent(2, "<i class=\"far fa-check-circle text-success fa-lg\"></i>");
            }
            else
            {
                builder.AddMarkupContent(3, "<i class=\"far fa-times-circle text-danger fa-lg\"></i>");
            }
            builder.CloseElement();
        };

        private RenderFragment KodikosTemplate(object context) => builder =>
        {
            var item = context as ErgazomenosMisthodosiaSnapshotDto;
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex flex-column");
            builder.OpenElement(2, "span");
            builder.AddContent(3, item.Kodikos);
            builder.CloseElement();
            // A second line with the old code appears only when PaliosKodikos has visible
            // characters, giving "(Π.Κ. 45)" under the current code.
            if (!string.IsNullOrWhiteSpace(item.PaliosKodikos))
            {
                builder.OpenElement(4, "span");
                builder.AddContent(5, "(Π.Κ. " + item.PaliosKodikos + ")");
                builder.CloseElement();
            }
            builder.CloseElement();
        };

        private RenderFragment ActionsTemplate(object context) => builder =>
        {
            var item = context as ErgazomenosMisthodosiaSnapshotDto;
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "justify-content-center");

            builder.OpenElement(2, "a");
            builder.AddAttribute(3, "class", "my-0 btn btn-sm btn-outline-info");
            // Builds a relative link such as /m/Ergazomenos/42/, opened in a new tab so the list
            // stays on screen.
            builder.AddAttribute(4, "href", "/m/Ergazomenos/" + item.ErgazomenosId.ToString() + "/");
            builder.AddAttribute(5, "target", "_blank");
            builder.AddMarkupContent(6, "<i class=\"fa-solid fa-user-pen\"></i>");
            builder.CloseElement();

            // Literal whitespace between the link and the button keeps the inline gap between
            // them.
            builder.AddMarkupContent(7, "\r\n                    ");

            builder.OpenElement(8, "button");
            builder.AddAttribute(9, "class", "my-0 btn btn-sm btn-outline-danger");
            // The lambda captures this row's item, so each button removes its own employee.
            builder.AddAttribute(10, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveErgazomeno(item.ErgazomenosId)));
            builder.AddMarkupContent(11, "<i class=\"fas fa-trash-alt\"></i>");
            builder.CloseElement();

            builder.CloseElement();
        };

        /// <summary>
        /// Works on the parent-supplied list in place, not on a copy, so the parent's reference
        /// sees the removal as well as the callback.
        /// </summary>
        private async Task RemoveErgazomeno(int ergId)
        {
            // When no id matches, FirstOrDefault returns null and List.Remove(null) leaves the
            // list unchanged, yet the callback below still fires.
            var itemToRemove = SelectedErgazomenoi.FirstOrDefault(e => e.ErgazomenosId == ergId);
            SelectedErgazomenoi.Remove(itemToRemove);
            await OnSelectedErgazomenoiChange.InvokeAsync(SelectedErgazomenoi);

            // Re-renders this component after the callback so the grid shows the shortened list.
            this.StateHasChanged();
        }

    }
}
