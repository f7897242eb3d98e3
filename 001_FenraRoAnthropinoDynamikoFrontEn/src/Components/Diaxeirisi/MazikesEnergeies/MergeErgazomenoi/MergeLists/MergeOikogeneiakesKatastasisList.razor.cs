/*
 * Renders an HTML table that sets EntityInfo<ErgazomenosOikogeneiakiKatastasiDto> records side by
 * side, one column per record, with the columns grouped under one header cell per ErgazomenosId.
 * The parameter setter regroups the incoming list into a dictionary. BuildRenderTree walks that
 * same dictionary once for each row, so every row's cells line up under the same columns. A
 * checkbox in the second row switches a record's MergeAction between MergeWithSelected and
 * NoAction, and the component then re-renders to show the new state.
 */
#region using

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Linq;

using FenraRo.AnthropinoDynamiko.FrontEnd;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using Telerik.Blazor.Components;

#endregion

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists
{
    [Layout(typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
    public class MergeOikogeneiakesKatastasisList : ComponentBase
    {
        #region Fields

        /// <summary>
        /// Backing field for the parameter, assigned together with the grouped form inside the
        /// setter.
        /// </summary>
        private List<EntityInfo<ErgazomenosOikogeneiakiKatastasiDto>> _oikogeneiakesKatastasis;
        /// <summary>
        /// Records keyed by ErgazomenosId, each list in input order. It is rebuilt on every
        /// assignment of the parameter and read by every row of the table.
        /// </summary>
        private Dictionary<int, List<EntityInfo<ErgazomenosOikogeneiakiKatastasiDto>>> groupedOikogeneiakesKatastasis;

        #endregion Fields
        #region Properties

        [Parameter]
        public List<EntityInfo<ErgazomenosOikogeneiakiKatastasiDto>> OikogeneiakesKatastasis
        {
            get => _oikogeneiakesKatastasis;
            // Blazor assigns parameters through this setter each time the parent re-renders, so
            // the grouping follows the latest list instead of being computed once.
            set
            {
                _oikogeneiakesKatastasis = value;
                _BuildGroupedList();
            }
        }

        #endregion Properties
        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "table-responsive");
            builder.OpenElement(2, "table");
            builder.AddAttribute(3, "class", "table table-bordered");

            // First header row holds an empty corner cell, then one cell per employee whose
            // colspan equals that employee's record count. For records with ErgazomenosId 5, 5, 8
            // this gives a cell spanning 2 columns for 5 and a cell spanning 1 column for 8.
            builder.OpenElement(4, "tr");
            builder.AddMarkupContent(5, "<th></th>");
            // Sequence numbers stay the same on every loop pass, which Blazor's diffing accepts
            // for repeated elements.
            foreach (var group in groupedOikogeneiakesKatastasis)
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

            // Second header row numbers the records within each employee starting from 1, so the
            // 5, 5, 8 example shows #1, #2, #1, each with its own checkbox.
            builder.OpenElement(12, "tr");
            builder.AddMarkupContent(13, "<th>#</th>");
            foreach (var group in groupedOikogeneiakesKatastasis)
            {
                for (int i = 1; i <= group.Value.Count(); i++)
                {
                    // i starts at 1 for the displayed label, so the list index is i - 1.
                    var item = group.Value[i - 1];
                    builder.OpenElement(14, "th");
                    builder.AddAttribute(15, "class", "border");
                    builder.OpenElement(16, "span");
                    builder.AddMarkupContent(17, "Οικογενειακή Κατάσταση #");
                    builder.AddContent(18, i);
                    builder.CloseElement();
                    builder.AddMarkupContent(19, "\r\n\r\n                        ");
                    builder.OpenComponent<TelerikCheckBox<bool>>(20);
                    builder.AddAttribute(21, "Class", "ml-2 p-0");
                    // The checked state is computed from MergeAction rather than bound two-way, so
                    // it shows as checked only for MergeWithSelected.
                    builder.AddAttribute(22, "Value", item.MergeAction == MergeAction.MergeWithSelected);
                    // The value the checkbox reports is discarded. The handler toggles MergeAction
                    // on the captured item, so every click flips the state.
                    builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<bool>(this, _ => OnMergeActionChanged(item)));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.AddMarkupContent(24, "\r\n        ");

            // Data rows emit their cells in the same group-then-record order as the header rows,
            // which keeps each value under its own record's column.
            builder.OpenElement(25, "tr");
            builder.AddMarkupContent(26, "<th class=\"border\" scope=\"row\">Από</th>");
            foreach (var group in groupedOikogeneiakesKatastasis)
            {
                foreach (var entry in group.Value)
                {
                    builder.OpenElement(27, "td");
                    builder.AddAttribute(28, "class", "border");
                    // Apo is formatted as day/month/year.
                    builder.AddContent(29, entry.Entity.Apo.ToString("dd/MM/yyyy"));
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.AddMarkupContent(30, "\r\n        ");

            builder.OpenElement(31, "tr");
            builder.AddMarkupContent(32, "<th class=\"border\" scope=\"row\">Οικογενειακή Κατάσταση</th>");
            foreach (var group in groupedOikogeneiakesKatastasis)
            {
                foreach (var entry in group.Value)
                {
                    builder.OpenElement(33, "td");
                    builder.AddAttribute(34, "class", "border");
                    // Shows the enum value as the text returned by EnumHelper.GetDescription.
                    builder.AddContent(35, EnumHelper.GetDescription(entry.Entity.OikogeneiakiKatastasi));
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.AddMarkupContent(36, "\r\n        ");

            builder.OpenElement(37, "tr");
            builder.AddMarkupContent(38, "<th class=\"border\" scope=\"row\">Κηδεμόνας Μονογονεϊκής</th>");
            foreach (var group in groupedOikogeneiakesKatastasis)
            {
                foreach (var entry in group.Value)
                {
                    builder.OpenElement(39, "td");
                    builder.AddAttribute(40, "class", "border");
                    // The bool is shown as one of two fixed labels.
                    builder.AddContent(41, entry.Entity.KidemonasMonogoneikis ? "Ναι" : "Όχι");
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            // Closes the table, then the outer div.
            builder.CloseElement();
            builder.CloseElement();
        }

        #endregion Rendering
        #region Private Methods

        private void _BuildGroupedList()
        {
            // Null input yields an empty dictionary, so the table still renders, holding only its
            // row-header cells.
            if (_oikogeneiakesKatastasis != null)
            {
                // GroupBy keeps keys in order of first appearance and keeps records in input order
                // within each key.
                groupedOikogeneiakesKatastasis = _oikogeneiakesKatastasis
                                                        .GroupBy(l => l.Entity.ErgazomenosId)
                                                        .ToDictionary(x => x.Key, l => l.ToList());
            }
            else
            {
                groupedOikogeneiakesKatastasis = new Dictionary<int, List<EntityInfo<ErgazomenosOikogeneiakiKatastasiDto>>>();
            }
        }

        private void OnMergeActionChanged(EntityInfo<ErgazomenosOikogeneiakiKatastasiDto> item)
        {
            // Only MergeWithSelected goes back to NoAction. Any other MergeAction value becomes
            // MergeWithSelected.
            if (item.MergeAction == MergeAction.MergeWithSelected)
                item.MergeAction = MergeAction.NoAction;
            else
                item.MergeAction = MergeAction.MergeWithSelected;

            // Requests a re-render so the checkbox Value is recomputed from the changed
            // MergeAction.
            this.StateHasChanged();
        }

        #endregion Private Methods
    }
}
