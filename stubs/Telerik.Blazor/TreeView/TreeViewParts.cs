// Stand-in for Telerik UI for Blazor (tree view bindings and events), written from this project's callers.
using Microsoft.AspNetCore.Components;

namespace Telerik.Blazor.Components
{
    /// <summary>Which members of the items hold their text, id, parent, children; and how an item shows.</summary>
    public class TreeViewBinding : ComponentBase
    {
        [CascadingParameter] public TelerikTreeView Tree { get; set; }
        [Parameter] public string TextField { get; set; } = "Text";
        [Parameter] public string IdField { get; set; } = "Id";
        [Parameter] public string ParentIdField { get; set; } = "ParentId";
        [Parameter] public string HasChildrenField { get; set; } = "HasChildren";
        [Parameter] public string ItemsField { get; set; } = "Items";
        [Parameter] public RenderFragment<object> ItemTemplate { get; set; }

        protected override void OnInitialized()
        {
            if (Tree == null) return;
            Tree.Binding = this;
            Tree.Refresh();
        }
    }

    public class TreeViewDropEventArgs
    {
        public object Item { get; set; }
        public object DestinationItem { get; set; }
    }
}
