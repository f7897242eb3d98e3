/*
 * Renders a side-by-side comparison table of language records for an employee merge, with one
 * column per record and the columns grouped by employee id, and lets the user mark each record for
 * upgrade through a checkbox. Assigning the Glosses parameter regroups the records into a
 * dictionary. BuildRenderTree then walks that dictionary once for every row, so a given column
 * position refers to the same record in each row. Checkbox changes flip the record's MergeAction
 * and trigger a re-render.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists
{
    [Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
    public class MergeGlossesList : ComponentBase
    {
        /// <summary>
        /// Backing field for Glosses, so that every assignment of the parameter can regroup the
        /// records.
        /// </summary>
        private List<EntityInfo<ErgazomenosGlossaDto>>? _glosses;
        /// <summary>
        /// Keyed by ErgazomenosId, with each employee's records in list order. It stays null until
        /// Glosses is first assigned, because only the setter creates it.
        /// </summary>
        private Dictionary<int, List<EntityInfo<ErgazomenosGlossaDto>>>? groupedGlosses;

        [Parameter]
        public List<EntityInfo<ErgazomenosGlossaDto>>? Glosses 
        {
            get => _glosses;
            // Grouping runs on every assignment, including when the same list is passed again. For
            // records with ids 5, 5 and 9, the result is {5: [first, second], 9: [third]}.
            set
            {
                _glosses = value;
                _BuildGroupedList();
            }
        }

        /// <summary>
        /// Each row is a label cell followed by one cell per record across all groups. Sequence
        /// numbers are fixed per source position, so every loop iteration reuses the same numbers.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "table-responsive");
            builder.OpenElement(2, "table");
            builder.AddAttribute(3, "class", "table table-bordered");

            builder.OpenElement(4, "tr");
            builder.AddMarkupContent(5, "<th></th>");
            // Relies on Glosses having been assigned before the first render, since that is the
            // only place the dictionary is created.
            foreach (var group in groupedGlosses!)
            {
                builder.OpenElement(6, "th");
                builder.AddAttribute(7, "class", "border");
                // The colspan equals the employee's record count, so the header spans exactly that
                // employee's columns in the rows below. An employee with two records gets colspan
                // 2.
                builder.AddAttribute(8, "colspan", group.Value.Count);
                builder.AddMarkupContent(9, "Εργαζόμενος με Id ");
                builder.AddContent(10, group.Key);
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(12, "tr");
            builder.AddMarkupContent(13, "<th>#</th>");
            foreach (var group in groupedGlosses)
            {
                // The index is 1-based for the "Γλώσσα #" label, so the record is read at index -
                // 1.
                for (int index = 1; index <= group.Value.Count(); index++)
                {
                    var item = group.Value[index - 1];
                    builder.OpenElement(14, "th");
                    builder.AddAttribute(15, "class", "border");
                    builder.OpenElement(16, "span");
                    builder.AddMarkupContent(17, "Γλώσσα #");
                    builder.AddContent(18, index);
                    builder.CloseElement();
                    builder.OpenComponent<TelerikCheckBox<bool>>(20);
                    builder.AddAttribute(21, "Class", "ml-2 p-0");
                    // The box is checked only when the action is Upgrade. Any other action shows
                    // as unchecked.
                    builder.AddAttribute(22, "Value", item.MergeAction == MergeAction.Upgrade);
                    // The new checkbox value is ignored. The handler toggles from the record's
                    // current action instead. The item is declared inside the loop, so each lambda
                    // captures its own record.
                    builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool e) => OnMergeActionChanged(item)));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            builder.OpenElement(25, "tr");
            builder.AddMarkupContent(26, "<th class=\"border\" scope=\"row\">Γλώσσα</th>");
            foreach (var group in groupedGlosses)
            {
                foreach (var item in group.Value)
                {
                    builder.OpenElement(27, "td");
                    builder.AddAttribute(28, "class", "border");
                    builder.AddContent(29, item.Entity.Glossa);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            builder.OpenElement(31, "tr");
            builder.AddMarkupContent(32, "<th class=\"border\" scope=\"row\">Κωδικός</th>");
            foreach (var group in groupedGlosses)
            {
                foreach (var item in group.Value)
                {
                    builder.OpenElement(33, "td");
                    builder.AddAttribute(34, "class", "border");
                    builder.AddContent(35, item.Entity.Kodikos);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            // Shows Xeni as "Ναι" only when it equals true. Every other value shows "Όχι".
            builder.OpenElement(37, "tr");
            builder.AddMarkupContent(38, "<th class=\"border\" scope=\"row\">Κωδικός</th>");
            foreach (var group in groupedGlosses)
            {
                foreach (var item in group.Value)
                {
                    builder.OpenElement(39, "td");
                    builder.AddAttribute(40, "class", "border");
                    builder.AddContent(41, item.Entity.Xeni == true ? "Ναι" : "Όχι");
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            builder.OpenElement(43, "tr");
            builder.AddMarkupContent(44, "<th class=\"border\" scope=\"row\">Επάρκεια</th>");
            foreach (var group in groupedGlosses)
            {
                foreach (var item in group.Value)
                {
                    builder.OpenElement(45, "td");
                    builder.AddAttribute(46, "class", "border");
                    // The cell text for the proficiency enum value comes from
                    // EnumHelper.GetDescription.
                    builder.AddContent(47, EnumHelper.GetDescription(item.Entity.EparkeiaGlossas));
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            builder.OpenElement(49, "tr");
            builder.AddMarkupContent(50, "<th class=\"border\" scope=\"row\">ΕΕ</th>");
            foreach (var group in groupedGlosses)
            {
                foreach (var item in group.Value)
                {
                    builder.OpenElement(51, "td");
                    builder.AddAttribute(52, "class", "border");
                    // The same rule as the Xeni row applies: only true shows "Ναι".
                    builder.AddContent(53, item.Entity.EE == true ? "Ναι" : "Όχι");
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            builder.OpenElement(55, "tr");
            builder.AddMarkupContent(56, "<th class=\"border\" scope=\"row\">Σχόλια</th>");
            foreach (var group in groupedGlosses)
            {
                foreach (var item in group.Value)
                {
                    builder.OpenElement(57, "td");
                    builder.AddAttribute(58, "class", "border");
                    builder.AddContent(59, item.Entity.Scholia);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            builder.OpenElement(61, "tr");
            builder.AddMarkupContent(62, "<th class=\"border\" scope=\"row\">Ημ. Απόκτησης</th>");
            foreach (var group in groupedGlosses)
            {
                foreach (var item in group.Value)
                {
                    builder.OpenElement(63, "td");
                    builder.AddAttribute(64, "class", "border");
                    // Acquisition and submission dates are always formatted as day/month/year.
                    builder.AddContent(65, item.Entity.ImerominiaApoktisis.ToString("dd/MM/yyyy"));
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            builder.OpenElement(67, "tr");
            builder.AddMarkupContent(68, "<th class=\"border\" scope=\"row\">Ημ. Κατάθεσης</th>");
            foreach (var group in groupedGlosses)
            {
                foreach (var item in group.Value)
                {
                    builder.OpenElement(69, "td");
                    builder.AddAttribute(70, "class", "border");
                    builder.AddContent(71, item.Entity.ImerominiaKatathesis.ToString("dd/MM/yyyy"));
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            builder.OpenElement(73, "tr");
            builder.AddMarkupContent(74, "<th class=\"border\" scope=\"row\">Ημ. Αναγνώρισης</th>");
            foreach (var group in groupedGlosses)
            {
                foreach (var item in group.Value)
                {
                    builder.OpenElement(75, "td");
                    builder.AddAttribute(76, "class", "border");
                    // The recognition date is optional. When it is null, the null-conditional call
                    // yields null and the cell is left empty.
                    builder.AddContent(77, item.Entity.ImerominiaAnagnorisis?.ToString("dd/MM/yyyy"));
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            // Closes the table first and then the outer responsive div, matching the order in
            // which they were opened.
            builder.CloseElement();
            builder.CloseElement();
        }

        #region private methods	
        
        /// <summary>
        /// A null list produces an empty dictionary. The table then renders only the label cells,
        /// with no record columns and no employee headers.
        /// </summary>
        private void _BuildGroupedList()
        {
            if (_glosses is not null)
                groupedGlosses = _glosses.GroupBy(l => l.Entity.ErgazomenosId).ToDictionary(x => x.Key, l => l.ToList());
            else
                groupedGlosses = new Dictionary<int, List<EntityInfo<ErgazomenosGlossaDto>>>();
        }

        /// <summary>
        /// Toggles the action between Upgrade and NoAction. Any action other than Upgrade,
        /// including ones this component never sets, becomes Upgrade on the first click.
        /// </summary>
        private void OnMergeActionChanged(EntityInfo<ErgazomenosGlossaDto> item)
        {
            if (item.MergeAction == MergeAction.Upgrade)
                item.MergeAction = MergeAction.NoAction;
            else
                item.MergeAction = MergeAction.Upgrade;

            // Re-renders so that the checkbox state follows the record's new MergeAction.
            StateHasChanged();
        }

        #endregion
    }
}
