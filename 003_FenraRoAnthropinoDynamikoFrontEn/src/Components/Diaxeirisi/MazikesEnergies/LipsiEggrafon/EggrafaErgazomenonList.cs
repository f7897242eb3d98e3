using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;
using FenraRo.Dms.Core.Models;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Telerik.DataSource;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.MazikesEnergies.LipsiEggrafon
{

    /// <summary>
    /// Represents the list of document of the selected employees.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    public class EggrafaErgazomenonList : ComponentBase
    {

        /// <summary>
        /// Gets a list of documents of the selected employees.
        /// </summary>
        [Parameter]
        public Dictionary<int, List<DmsDocumentWithMeta>> EggrafaErgazomenon { get; set; }

        /// <summary>
        /// Gets the documents from the dictionary <see cref="EggrafaErgazomenon"/> in
        /// a simple list.
        /// </summary>
        public List<DmsDocumentWithMeta> Eggrafa { get; set; }

        /// <summary>
        /// Gets a telerik grid of docuemnts.
        /// </summary>
        public TelerikGrid<DmsDocumentWithMeta> Grid { get; set; }

        /// <inheritdoc/>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A dictionary with keys but only empty lists still shows the grid, with no rows. Only
            // a null or empty dictionary shows the warning.
            if(EggrafaErgazomenon != null && EggrafaErgazomenon.Count > 0)
            {
                builder.OpenComponent<TelerikGrid<DmsDocumentWithMeta>>(0);
                // The flattened list is rebuilt whenever parameters are set, so this binds the
                // current documents.
                builder.AddAttribute(1, "Data", Eggrafa);
                builder.AddAttribute(2, "Groupable", true);
                builder.AddAttribute(3, "Sortable", true);
                builder.AddAttribute(4, "Pageable", true);
                builder.AddAttribute(5, "GridColumns", (RenderFragment)(columns =>
                {
                    // Each column uses four sequence numbers (sequence to sequence + 3), so the
                    // starts are spaced by four: 6, 10, 14 and 18 cover 6 to 21, and the reference
                    // capture continues at 22. A new column needs a start past the last one, and
                    // later numbers must shift so none overlap.
                    AddColumn(columns, 6, "DmsId");
                    AddColumn(columns, 10, "ApplicationDocumentId");
                    AddColumn(columns, 14, "Description");
                    AddColumn(columns, 18, "MimeType");
                }));
                // Grid stays null until the first render completes, and it is never set when the
                // warning is shown.
                builder.AddComponentReferenceCapture(22, grid => Grid = (TelerikGrid<DmsDocumentWithMeta>)grid);
                builder.CloseComponent();
                return;
            }

            builder.AddMarkupContent(23, "<div class=\"alert alert-warning\">\r\n        Δεν βρέθηκαν Έγγραφα για τους Εργαζομένους που έχετε επιλέξει.\r\n    </div>");
        }

        /// <summary>
        /// Adds a grid column for the given field.
        /// </summary>
        private static void AddColumn(RenderTreeBuilder builder, int sequence, string field)
        {
            builder.OpenComponent<GridColumn>(sequence);
            // The title is the raw field name.
            builder.AddAttribute(sequence + 1, "Field", field);
            builder.AddAttribute(sequence + 2, "Title", field);
            builder.AddAttribute(sequence + 3, "Width", "150px");
            builder.CloseComponent();
        }

        /// <inheritdoc/>
        protected override void OnInitialized()
        {
            if(EggrafaErgazomenon != null)
            {
                // This merges the documents of all employees into one list, in the dictionary's
                // enumeration order.
                Eggrafa = EggrafaErgazomenon.SelectMany(ee => ee.Value).ToList();
            }
        }

        /// <inheritdoc/>
        protected override void OnParametersSet()
        {
            Eggrafa = EggrafaErgazomenon?.SelectMany(ee => ee.Value).ToList();
        }

        /// <inheritdoc/>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The grid reference exists only after the first render, so the grouping state can be
            // applied only from here, and only once.
            if(firstRender )
            {
                await SetGridGroup();
            }

            await base.OnAfterRenderAsync(firstRender);
        }

        /// <summary>
        /// Activates the grouping of documents of the grid by settings
        /// the grid's state.
        /// </summary>
        /// <returns>A task.</returns>
        private async Task SetGridGroup()
        {
            var state = new GridState<DmsDocumentWithMeta>
            {
                GroupDescriptors = new List<GroupDescriptor>
                {
                    new GroupDescriptor
                    {
                        // MemberType must match the type of ApplicationDocumentId for the grouping
                        // to apply.
                        Member = nameof(DmsDocumentWithMeta.ApplicationDocumentId),
                        MemberType = typeof(string)
                    }
                },
                CollapsedGroups = new List<int> { 0 }
            };

            // Grid is null when the warning was rendered instead of the grid.
            if(Grid != null)
            {
                await Grid.SetStateAsync(state);
            }
        }
    }
}
