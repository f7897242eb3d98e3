// Stand-in for Telerik UI for Blazor, written from this project's callers.
using Microsoft.AspNetCore.Components;

namespace Telerik.Blazor.Components
{
    /// <summary>A column of the multi-column combo box popup.</summary>
    public class MultiColumnComboBoxColumn : ComponentBase
    {
        [CascadingParameter] internal IColumnHost Parent { get; set; }
        [Parameter] public string Field { get; set; }
        [Parameter] public string Title { get; set; }
        [Parameter] public string Width { get; set; }
        [Parameter] public RenderFragment<object> Template { get; set; }

        protected override void OnInitialized() => Parent?.AddColumn(this);
    }

    internal interface IColumnHost { void AddColumn(MultiColumnComboBoxColumn column); }
}
