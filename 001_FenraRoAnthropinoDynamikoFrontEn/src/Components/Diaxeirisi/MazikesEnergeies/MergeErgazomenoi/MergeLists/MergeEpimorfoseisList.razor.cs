/*
 * Renders a comparison table of ErgazomenosEpimorfosiDto records grouped by ErgazomenosId, with
 * one column per record, and lets the user toggle each record's MergeAction between Keep and
 * UseNew through a checkbox. Assigning the Epimorfoseis parameter rebuilds the grouping
 * dictionary. BuildRenderTree and RenderRow then both walk that dictionary to emit the header rows
 * and one data row per field. The tree is built by hand with fixed sequence numbers, and a toggle
 * changes the item itself before asking for a re-render.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists
{
    [Layout(typeof(LayoutChooser))]
    public class MergeEpimorfoseisList : ComponentBase
    {
        private List<EntityInfo<ErgazomenosEpimorfosiDto>> _epimorfoseis;
        /// <summary>
        /// Keyed by ErgazomenosId, with each list holding that employee's records; rebuilt on every
        /// parameter assignment.
        /// </summary>
        private Dictionary<int, List<EntityInfo<ErgazomenosEpimorfosiDto>>> groupedEpimorfoseis;

        [Parameter]
        public List<EntityInfo<ErgazomenosEpimorfosiDto>> Epimorfoseis
        {
            get => _epimorfoseis;
            // Grouping here means the dictionary is always in step with the list before the next
            // render; a null list gives an empty dictionary, so only the label column renders.
            set
            {
                _epimorfoseis = value;
                _BuildGroupedList();
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "table-responsive");
            builder.OpenElement(2, "table");
            builder.AddAttribute(3, "class", "table table-bordered");

            builder.OpenElement(4, "tr");
            builder.AddMarkupContent(5, "<th></th>");
            // Each employee gets one header cell spanning all of its record columns; for example,
            // three records give colspan 3. The leading empty cell sits above the row-label
            // column.
            foreach (var group in groupedEpimorfoseis)
            {
                builder.OpenElement(6, "th");
                builder.AddAttribute(7, "class", "border");
                builder.AddAttribute(8, "colspan", group.Value.Count);
                builder.AddMarkupContent(9, "Εργαζόμενος με Id ");
                builder.AddContent(10, group.Key);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n        ");

            builder.OpenElement(12, "tr");
            builder.AddMarkupContent(13, "<th>#</th>");
            foreach (var group in groupedEpimorfoseis)
            {
                // The displayed number is 1-based and restarts for every employee, while the list
                // is read at index - 1.
                for (int index = 1; index <= group.Value.Count; index++)
                {
                    var item = group.Value[index - 1];
                    builder.OpenElement(14, "th");
                    builder.AddAttribute(15, "class", "border");
                    builder.OpenElement(16, "span");
                    builder.AddMarkupContent(17, "Επιμόρφωση #");
                    builder.AddContent(18, index);
                    builder.CloseElement();
                    builder.AddMarkupContent(19, "\r\n\r\n                        ");
                    builder.OpenComponent<TelerikCheckBox<bool>>(20);
                    builder.AddAttribute(21, "Class", "ml-2 p-0");
                    builder.AddAttribute(22, "Value", item.MergeAction == MergeAction.Keep);
                    // The checkbox shows checked when the action is Keep. The new bool it reports
                    // is ignored, and the handler flips the item's current action instead; the
                    // lambda captures this iteration's item.
                    builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<bool>(this, _ => OnMergeActionChanged(item)));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            // Base sequences step by six because RenderRow uses sequence through sequence + 5; for
            // example, 24 covers 24 to 29 and the next row starts at 30. The numbers 0 to 23 are
            // used above.
            RenderRow(builder, 24, "Επιμόρφωση", x => x.Epimorfosi);
            RenderRow(builder, 30, "Φορέας Επιμόρφωσης", x => x.ForeasEpimorfosis);
            RenderRow(builder, 36, "Μοριοδοτούμενη", x => x.Moriodotoumeni ? "Ναι" : "Όχι");
            // Nullable dates render as empty cells when null, whereas the non-nullable dates below
            // are always formatted.
            RenderRow(builder, 42, "Ημ. Έναρξης", x => x.ImerominiaEnarxis?.ToString("dd/MM/yyyy"));
            RenderRow(builder, 48, "Ημέρες Διάρκειας", x => x.ImeresDiarkeias);
            RenderRow(builder, 54, "Σχόλια", x => x.Scholia);
            RenderRow(builder, 60, "Ημ. Απόκτησης", x => x.ImerominiaApoktisis.ToString("dd/MM/yyyy"));
            RenderRow(builder, 66, "Ημ. Κατάθεσης", x => x.ImerominiaKatathesis.ToString("dd/MM/yyyy"));
            RenderRow(builder, 72, "Ημ. Αναγνώρισης", x => x.ImerominiaAnagnorisis?.ToString("dd/MM/yyyy"));

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Cells are emitted in the same dictionary and list order as the checkbox header row, so
        /// each value lands under its own record's column.
        /// </summary>
        private void RenderRow(RenderTreeBuilder builder, int sequence, string header, Func<ErgazomenosEpimorfosiDto, object> value)
        {
            builder.AddMarkupContent(sequence, "\r\n        ");
            builder.OpenElement(sequence + 1, "tr");
            // The header text is concatenated straight into raw markup, and scope="row" marks it
            // as the row label.
            builder.AddMarkupContent(sequence + 2, "<th class=\"border\" scope=\"row\">" + header + "</th>");
            foreach (var group in groupedEpimorfoseis)
            {
                foreach (var item in group.Value)
                {
                    builder.OpenElement(sequence + 3, "td");
                    builder.AddAttribute(sequence + 4, "class", "border");
                    // The selector is applied to the wrapped Entity, and its object result is
                    // rendered as text.
                    builder.AddContent(sequence + 5, value(item.Entity));
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
        }

        private void _BuildGroupedList()
        {
            if (_epimorfoseis != null)
            {
                // Records are bucketed per employee, and each bucket's list keeps the records in
                // their input order.
                groupedEpimorfoseis = _epimorfoseis.GroupBy(x => x.Entity.ErgazomenosId)
                                                   .ToDictionary(x => x.Key, x => x.ToList());
            }
            else
            {
                groupedEpimorfoseis = new Dictionary<int, List<EntityInfo<ErgazomenosEpimorfosiDto>>>();
            }
        }

        /// <summary>
        /// Any action other than Keep becomes Keep, and Keep becomes UseNew; StateHasChanged is
        /// needed so the checkbox's Value reflects the flipped action.
        /// </summary>
        private void OnMergeActionChanged(EntityInfo<ErgazomenosEpimorfosiDto> item)
        {
            // Flip the action
            if(item.MergeAction == MergeAction.Keep)
            {
                item.MergeAction = MergeAction.UseNew;
            }
            else
            {
                item.MergeAction = MergeAction.Keep;
            }

            StateHasChanged();
        }
    }
}
