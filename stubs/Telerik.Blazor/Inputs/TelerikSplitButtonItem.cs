// Stand-in for Telerik UI for Blazor, written from this project's callers.
namespace Telerik.Blazor.Components
{
    public class TelerikSplitButtonItem : SplitButtonItem { }
}
