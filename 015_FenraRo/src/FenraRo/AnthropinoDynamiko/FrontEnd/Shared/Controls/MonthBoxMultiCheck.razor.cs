/*
 * Renders a multi-select grid of months through EgDataTable and reports the chosen months to the
 * parent through SelectedMonthsChanged. OnInitialized builds MonthSelectionList from
 * UIUtils.MonthPairs before the first render, and BuildRenderTree binds that list as the grid
 * data. Each selection change from the grid passes through OnSelectedItemsChanged, which stores
 * the selection, notifies the parent, then syncs IsSelected flags.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.ObjectModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls
{
    public class SelectMonthDto
    {
        public int MonthNumber { get; set; }

        public string MonthName { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// Equality uses MonthNumber alone, so two instances with the same number match even if
        /// their names or IsSelected differ; null or other types give false.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is SelectMonthDto)
            {
                var c = obj as SelectMonthDto;
                return c.MonthNumber == this.MonthNumber;
            }
            return false;
        }

        /// <summary>
        /// Returns MonthNumber so the hash agrees with Equals.
        /// </summary>
        public override int GetHashCode() => MonthNumber;
    }

    public class MonthMultiCheck : ComponentBase
    {
        [Parameter]
        public EventCallback<IEnumerable<SelectMonthDto>> SelectedMonthsChanged { get; set; }

        public ObservableCollection<SelectMonthDto> MonthSelectionList { get; set; } 
        protected override void OnInitialized()
        {
            var months = UIUtils.MonthPairs
                .Select(m => new SelectMonthDto() { MonthNumber = m.Key, MonthName = m.Value });
            
            MonthSelectionList = new ObservableCollection<SelectMonthDto>(months);
        }

        [Parameter]
        public IEnumerable<SelectMonthDto> SelectedMonths { get; set; } = new List<SelectMonthDto>();


        private async Task OnSelectedItemsChanged(IEnumerable<SelectMonthDto> selected)
        {
            this.SelectedMonths = selected;
            await SelectedMonthsChanged.InvokeAsync(SelectedMonths);
            // The Where is deferred and runs only in the loop below, matching by MonthNumber; with
            // months 3 and 5 selected, every other list row is cleared.
            var thoseNotSelected = MonthSelectionList
                .Where(s => !selected.Select(m => m.MonthNumber).Contains(s.MonthNumber));
            // Flags are set on the instances the grid passed in, which may not be the list's own
            // objects.
            foreach (var sel in selected)
                sel.IsSelected = true;
            foreach(var notSel in thoseNotSelected)
                notSel.IsSelected = false;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EgDataTable<SelectMonthDto>>(0);
            builder.AddAttribute(1, "GridObservableData", MonthSelectionList);
            builder.AddAttribute(2, "GetDataFromBackend", false);
            builder.AddAttribute(3, "Class", "table-rows-sm");
            builder.AddAttribute(4, "Height", "513px");
            builder.AddAttribute(5, "SelectedItems", SelectedMonths);
            // Routes grid selection changes to OnSelectedItemsChanged.
            builder.AddAttribute(6, "SelectedItemsChanged",
                EventCallback.Factory.Create<IEnumerable<SelectMonthDto>>(this, async (sel) => await OnSelectedItemsChanged(sel)));
            builder.AddAttribute(7, "GridSelectionMode", GridSelectionMode.Multiple);
            builder.AddAttribute(8, "SelectedPageSize", 12);
            builder.AddAttribute(9, "Pageable", false);
            // A single unsortable column shows MonthName.
            builder.AddAttribute(10, "GridColumnsFragment", (RenderFragment)(columns =>
            {
                columns.OpenComponent<GridColumn>(11);
                columns.AddAttribute(12, "Field", nameof(SelectMonthDto.MonthName));
                columns.AddAttribute(13, "Title", "Μήνας");
                columns.AddAttribute(14, "Sortable", false);
                columns.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
