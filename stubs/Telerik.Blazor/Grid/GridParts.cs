// Stand-in for Telerik UI for Blazor (grid columns, settings, state and event arguments), written from this project's callers.
using System.Collections;
using Microsoft.AspNetCore.Components;
using Telerik.DataSource;

namespace Telerik.Blazor
{
    public enum ColumnTextAlign { Left, Center, Right }
    public enum GridSelectionMode { None, Single, Multiple }
    public enum GridEditMode { None, Inline, Incell, Popup }
    public enum GridFilterMode { None, FilterRow, FilterMenu }
    public enum SortMode { Single, Multiple }
    public enum GridScrollMode { Scrollable, Virtual }
    public enum GridSelectAllMode { All, Page }
    public enum PagerInputType { Buttons, Input }
    public enum PagerPosition { Bottom, Top }
    public enum ColumnMenuFilterMode { None }
    /// <summary>
    /// Only Sum exists in this stub, while Telerik's GridAggregateType also offers Average, Count,
    /// Max and Min.
    /// </summary>
    public enum GridAggregateType { Sum }
    public enum GridFilterEditorType { DateTimePicker }
    public enum FormOrientation { Vertical, Horizontal }
}

namespace Telerik.Blazor.Components
{
    /// <summary>What a grid offers to the columns, settings and buttons declared inside it.</summary>
    public interface IGridHost
    {
        void Register(object part, bool add);
        Task CommandAsync(string command, object item, GridCommandEventArgs args);
        bool IsEditing(object item);
    }

    /// <summary>The row a command button stands in (none in the toolbar).</summary>
    public class GridRowContext
    {
        public object Item { get; set; }
        public bool IsEditing { get; set; }
        public bool InPopup { get; set; }
    }

    /// <summary>Parts that register with the grid around them and take any further attribute.</summary>
    public abstract class GridPartBase : ComponentBase, IDisposable
    {
        [CascadingParameter] public IGridHost Grid { get; set; }
        /// <summary>The column whose Columns this one stands in.</summary>
        [CascadingParameter(Name = nameof(GridColumn.Columns))] public GridColumn ParentColumn { get; set; }
        [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object> AdditionalAttributes { get; set; }
        protected override void OnInitialized() => Grid?.Register(this, true);
        public void Dispose() => Grid?.Register(this, false);
    }

    public abstract class GridColumnBase : GridPartBase
    {
        private string _shown;
        [Parameter] public string Title { get; set; }
        [Parameter] public string Width { get; set; }
        [Parameter] public bool? Visible { get; set; }
        [Parameter] public RenderFragment HeaderTemplate { get; set; }

        // The grid re-renders only when what it shows of the column changes.
        protected override void OnParametersSet()
        {
            var shown = $"{Title}|{Width}|{Visible}";
            if (_shown != null && _shown != shown) Grid?.Register(this, true);
            _shown = shown;
        }
    }

    public class GridColumn : GridColumnBase
    {
        [Parameter] public string Field { get; set; }
        [Parameter] public Type FieldType { get; set; }
        [Parameter] public ColumnTextAlign? TextAlign { get; set; }
        [Parameter] public ColumnTextAlign? HeaderTextAlign { get; set; }
        [Parameter] public string HeaderClass { get; set; }
        [Parameter] public bool Sortable { get; set; } = true;
        [Parameter] public bool Filterable { get; set; } = true;
        [Parameter] public bool Editable { get; set; } = true;
        [Parameter] public string DisplayFormat { get; set; }
        [Parameter] public RenderFragment<object> Template { get; set; }
        [Parameter] public RenderFragment<object> EditorTemplate { get; set; }
        [Parameter] public RenderFragment<FooterTemplateContext> FooterTemplate { get; set; }
        /// <summary>Child columns shown under this column's title.</summary>
        [Parameter] public RenderFragment Columns { get; set; }

        protected override void OnInitialized() { if (Columns == null) base.OnInitialized(); }
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<GridColumn>>(0);
            builder.AddComponentParameter(1, "Name", nameof(Columns));
            builder.AddComponentParameter(2, "Value", this);
            builder.AddComponentParameter(3, "IsFixed", true);
            builder.AddComponentParameter(4, "ChildContent", Columns);
            builder.CloseComponent();
        }

        public string Format(object value)
        {
            if (value == null || string.IsNullOrEmpty(DisplayFormat)) return value?.ToString();
            return DisplayFormat.Contains('{') ? string.Format(DisplayFormat, value) : value is IFormattable f ? f.ToString(DisplayFormat, null) : value.ToString();
        }
    }

    public class GridCheckboxColumn : GridColumnBase
    {
        [Parameter] public bool SelectAll { get; set; }
        [Parameter] public GridSelectAllMode SelectAllMode { get; set; }
        [Parameter] public bool CheckBoxOnlySelection { get; set; }
    }

    public class GridCommandColumn : GridColumnBase
    {
        [Parameter] public RenderFragment<object> ChildContent { get; set; }
    }

    public class GridCommandButton : ComponentBase
    {
        [CascadingParameter] public IGridHost Grid { get; set; }
        [CascadingParameter] public GridRowContext Row { get; set; }
        [Parameter] public string Command { get; set; }
        /// <summary>
        /// Icon is kept but never drawn by this stub, unlike Telerik's command button, which shows
        /// the icon in the button.
        /// </summary>
        [Parameter] public object Icon { get; set; }
        [Parameter] public bool ShowInEdit { get; set; }
        [Parameter] public bool Enabled { get; set; } = true;
        [Parameter] public bool Visible { get; set; } = true;
        [Parameter] public string Title { get; set; }
        [Parameter] public string Class { get; set; }
        [Parameter] public EventCallback<GridCommandEventArgs> OnClick { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object> AdditionalAttributes { get; set; }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            // In a row, buttons marked ShowInEdit show while the row is edited and the others while it is not;
            // in the popup edit form every button shows.
            if (!Visible || (Row is { InPopup: false } && ShowInEdit != Row.IsEditing)) return;
            builder.OpenElement(0, "button");
            builder.AddMultipleAttributes(1, AdditionalAttributes);
            builder.AddAttribute(2, "type", "button");
            builder.AddAttribute(3, "class", $"k-button k-grid-{Command?.ToLowerInvariant()} {Class}");
            builder.AddAttribute(4, "title", Title);
            builder.AddAttribute(5, "disabled", !Enabled);
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create(this, ClickAsync));
            builder.AddContent(7, ChildContent ?? (b => b.AddContent(0, Command)));
            builder.CloseElement();
        }

        private async Task ClickAsync()
        {
            var args = new GridCommandEventArgs { Item = Row?.Item };
            if (OnClick.HasDelegate) await OnClick.InvokeAsync(args);
            if (!args.IsCancelled && Grid != null && !string.IsNullOrEmpty(Command)) await Grid.CommandAsync(Command, Row?.Item, args);
        }
    }

    public class GridPagerSettings : GridPartBase
    {
        [Parameter] public PagerInputType InputType { get; set; }
        /// <summary>Any list of (nullable) whole numbers.</summary>
        [Parameter] public IEnumerable PageSizes { get; set; }
        [Parameter] public int ButtonCount { get; set; } = 10;
        [Parameter] public PagerPosition Position { get; set; }
    }

    public class GridPopupEditSettings : GridPartBase
    {
        [Parameter] public string Title { get; set; }
        [Parameter] public string MinWidth { get; set; }
        [Parameter] public string MaxWidth { get; set; }
        [Parameter] public string MaxHeight { get; set; }
    }

    public class GridPopupEditFormSettings : GridPartBase
    {
        [Parameter] public RenderFragment<GridPopupEditFormTemplateContext> ButtonsTemplate { get; set; }
    }

    public class GridColumnMenuSettings : GridPartBase { }

    public class GridExcelExport : GridPartBase
    {
        [Parameter] public string FileName { get; set; }
        [Parameter] public bool AllPages { get; set; }
        [Parameter] public EventCallback<GridBeforeExcelExportEventArgs> OnBeforeExport { get; set; }
        [Parameter] public EventCallback<GridAfterExcelExportEventArgs> OnAfterExport { get; set; }
    }

    public class GridAggregate : GridPartBase
    {
        [Parameter] public string Field { get; set; }
        [Parameter] public GridAggregateType Aggregate { get; set; }
    }

    public class GridCommandEventArgs
    {
        public object Item { get; set; }
        public bool IsNew { get; set; }
        public bool IsCancelled { get; set; }
    }

    public class GridReadEventArgs
    {
        public GridReadEventArgs() { }
        public GridReadEventArgs(DataSourceRequest request) => Request = request;
        public DataSourceRequest Request { get; set; }
        public IEnumerable Data { get; set; }
        public int Total { get; set; }
    }

    public class GridRowClickEventArgs
    {
        public object Item { get; set; }
    }

    public class GridRowRenderEventArgs
    {
        public object Item { get; set; }
        public string Class { get; set; }
    }

    public class FooterTemplateContext
    {
        /// <summary>The column's total over the rows the grid holds.</summary>
        public object Sum { get; set; }

        /// <summary>The column's aggregates (its total, as "Sum").</summary>
        public IEnumerable<Telerik.DataSource.AggregateResult> AggregateResults { get; set; }
    }

    public class GridPopupEditFormTemplateContext
    {
        public bool IsNew { get; set; }
    }

    public class GridBeforeExcelExportEventArgs
    {
        /// <summary>Rows to export instead of the grid's own.</summary>
        public IEnumerable Data { get; set; }
        public bool IsCancelled { get; set; }
    }

    public class GridAfterExcelExportEventArgs { }

    public class GridState<TItem>
    {
        public int? Page { get; set; }
        public ICollection<SortDescriptor> SortDescriptors { get; set; } = new List<SortDescriptor>();
        public ICollection<IFilterDescriptor> FilterDescriptors { get; set; } = new List<IFilterDescriptor>();
        public ICollection<GroupDescriptor> GroupDescriptors { get; set; } = new List<GroupDescriptor>();
        public ICollection<int> CollapsedGroups { get; set; } = new List<int>();
        public ICollection<TItem> SelectedItems { get; set; } = new List<TItem>();
        public TItem EditItem { get; set; }
        public TItem OriginalEditItem { get; set; }
        public TItem InsertedItem { get; set; }
    }

    public class GridStateEventArgs<TItem>
    {
        public GridState<TItem> GridState { get; set; }
        /// <summary>The state member the user changed.</summary>
        public string PropertyName { get; set; }
    }
}
