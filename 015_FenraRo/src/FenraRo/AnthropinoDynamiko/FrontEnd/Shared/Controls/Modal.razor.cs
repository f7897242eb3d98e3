/*
 * Renders a modal Telerik window whose visibility follows IsOpen. Its title bar shows the title,
 * an optional navigation fragment and up to two menus built from a ModalToolbarItems instance. The
 * component creates that instance in OnInitialized and passes it to ChildContent as a cascading
 * value, so descendants can fill the action and report collections. Each change to those
 * collections triggers a re-render, so the menus track their contents. Closing the window is only
 * reported through ModalClosed, because Visible is re-bound to IsOpen on every render. Dispose
 * sets a flag under a lock and detaches the handlers so that late collection changes stop
 * re-rendering.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

public class Modal : ComponentBase, IDisposable
{
    /// <summary>
    /// CSS classes applied to the root of both toolbar menus.
    /// </summary>
    private const string MenuClass = "btn btn-outline-light mb-0 p-0 mr-1 menu-np";

    [Parameter]
    public string? Title { get; set; }

    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    [Parameter]
    public RenderFragment? ModalNavigation { get; set; }

    [Parameter]
    public EventCallback<bool> ModalClosed { get; set; }

    [Parameter]
    public bool IsOpen { get; set; }

    [Parameter]
    public string? WindowSize { get; set; }

    [Parameter]
    public string? FixedWidth { get; set; }

    [Parameter]
    public string? FixedHeight { get; set; }

    [Parameter]
    public bool Draggable { get; set; } = true;

    /// <summary>
    /// Computed once when the instance is constructed, from the page height minus 90, or 500 - 90 =
    /// 410 when UIUtils.PageDimentions is null.
    /// </summary>
    [Parameter]
    public int ModalHeight { get; set; } = (int)((UIUtils.PageDimentions?.Height ?? 500) - 90);

    /// <summary>
    /// Not a parameter: it stays unset until OnInitialized assigns it, and it is then cascaded to
    /// the window content.
    /// </summary>
    public ModalToolbarItems ModalToolbarItems { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikWindow>(0);
        builder.AddAttribute(1, "Modal", true);
        // eg-modal-window is always present, so a Class of "wide" gives "wide eg-modal-window",
        // and an empty Class gives just "eg-modal-window".
        builder.AddAttribute(2, "Class", !string.IsNullOrEmpty(this.Class) ? this.Class + " eg-modal-window" : "eg-modal-window");
        builder.AddAttribute(3, "Width", this.FixedWidth);
        builder.AddAttribute(4, "Height", this.FixedHeight);
        builder.AddAttribute(5, "Visible", this.IsOpen);
        builder.AddAttribute(6, "Size", this.WindowSize);
        builder.AddAttribute(7, "Centered", true);
        builder.AddAttribute(8, "Draggable", this.Draggable);
        // Routes the window's visibility changes, such as the Close action, to OnVisibleChanged.
        builder.AddAttribute(9, "VisibleChanged", EventCallback.Factory.Create<bool>(this, this.OnVisibleChanged));
        builder.AddAttribute(10, "WindowTitle", new RenderFragment(this.BuildWindowTitle));
        builder.AddAttribute(11, "WindowContent", new RenderFragment(this.BuildWindowContent));
        builder.AddAttribute(12, "WindowActions", new RenderFragment(BuildWindowActions));
        builder.CloseComponent();
    }

    /// <summary>
    /// Forwards the new visibility (false on close) unchanged to the parent. IsOpen is not touched
    /// here, so the window stays open until the parent passes a new value.
    /// </summary>
    private async Task OnVisibleChanged(bool visible)
    {
        await this.ModalClosed.InvokeAsync(visible);
    }

    /// <summary>
    /// Lays out the title bar: the bold title, then the navigation fragment, then a right-aligned
    /// group holding the action menu followed by the report menu.
    /// </summary>
    private void BuildWindowTitle(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "w-100 d-flex justify-content-between align-items-center");

        builder.OpenElement(2, "strong");
        builder.AddContent(3, this.Title);
        builder.CloseElement();

        if (this.ModalNavigation != null)
        {
            builder.AddContent(4, this.ModalNavigation);
        }

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "d-flex justify-content-end align-items-center");

        // The null-conditional chain compared with true makes a missing toolbar or collection
        // behave like an empty one, so no menu is emitted.
        if (this.ModalToolbarItems?.ActionItems?.Any() == true)
        {
            builder.OpenComponent<TelerikMenu<ActionMenuItem>>(7);
            builder.AddAttribute(8, "Data", this.ModalToolbarItems.ActionItems);
            builder.AddAttribute(9, "Class", MenuClass);
            // Tells TelerikMenu that each item's nested entries live in SubSectionList.
            builder.AddAttribute(10, "ItemsField", "SubSectionList");
            builder.AddAttribute(11, "ItemTemplate", new RenderFragment<ActionMenuItem>(this.RenderActionItem));
            builder.CloseComponent();
        }

        if (this.ModalToolbarItems?.ReportItems?.Any() == true)
        {
            // The report menu gets its own wrapper with a horizontal margin, which separates it
            // from the action menu.
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "d-flex align-items-center justify-content-end mx-1");
            builder.OpenComponent<TelerikMenu<ReportMenuItem>>(14);
            builder.AddAttribute(15, "Data", this.ModalToolbarItems.ReportItems);
            builder.AddAttribute(16, "Class", MenuClass);
            builder.AddAttribute(17, "ItemsField", "SubSectionList");
            builder.AddAttribute(18, "ItemTemplate", new RenderFragment<ReportMenuItem>(this.RenderReportItem));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// For example, true gives "btn btn-outline-light btn-sm mb-0 text-primary p-1 text-left
    /// w-100"; false leaves the padding class out.
    /// </summary>
    private static string ItemClass(bool hasSubSections)
    {
        return "btn btn-outline-light btn-sm mb-0 text-primary " + (hasSubSections ? "p-1" : "") + " text-left w-100";
    }

    /// <summary>
    /// Null or hidden items render nothing. An item with a non-blank Page becomes a link that opens
    /// in a new tab; any other item becomes a button that hands the item to its OnItemClicked.
    /// </summary>
    private RenderFragment RenderActionItem(ActionMenuItem item) => builder =>
    {
        if (item == null || !item.IsVisible)
        {
            return;
        }

        if (!string.IsNullOrWhiteSpace(item.Page))
        {
            builder.OpenElement(0, "a");
            builder.AddAttribute(1, "class", ItemClass(item.SubSectionList != null));
            builder.AddAttribute(2, "href", item.Page);
            builder.AddAttribute(3, "target", "_blank");
            builder.OpenElement(4, "i");
            builder.AddAttribute(5, "class", item.IconClass);
            builder.CloseElement();
            builder.AddContent(6, " ");
            builder.AddContent(7, item.Section);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(8, "button");
            builder.AddAttribute(9, "type", "button");
            builder.AddAttribute(10, "class", ItemClass(item.SubSectionList != null));
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                item.OnItemClicked.Invoke(item);
            }));
            // Only for items that have sub-sections, the click's default action and bubbling are
            // suppressed, so the click does not reach enclosing elements.
            builder.AddEventPreventDefaultAttribute(12, "onclick", item.SubSectionList != null);
            builder.AddEventStopPropagationAttribute(13, "onclick", item.SubSectionList != null);
            builder.OpenElement(14, "i");
            builder.AddAttribute(15, "class", item.IconClass);
            builder.CloseElement();
            builder.AddContent(16, " ");
            builder.AddContent(17, item.Section);
            builder.CloseElement();
        }
    };

    /// <summary>
    /// The branch is chosen by whether OnItemClicked is set, not by Page: with a handler the item
    /// is a button, and without one it is a link to Page in a new tab. Both forms show the same
    /// print icon.
    /// </summary>
    private RenderFragment RenderReportItem(ReportMenuItem item) => builder =>
    {
        if (item.OnItemClicked != null)
        {
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "class", ItemClass(item.SubSectionList != null));
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, item.OnItemClicked));
            builder.AddEventPreventDefaultAttribute(4, "onclick", item.SubSectionList != null);
            builder.AddEventStopPropagationAttribute(5, "onclick", item.SubSectionList != null);
            // The markup is a fixed literal, so no item data passes through AddMarkupContent.
            builder.AddMarkupContent(6, "<i class=\"fas fa-print\"></i> ");
            builder.AddContent(7, item.Section);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(8, "a");
            builder.AddAttribute(9, "href", item.Page);
            builder.AddAttribute(10, "class", ItemClass(item.SubSectionList != null));
            builder.AddAttribute(11, "target", "_blank");
            builder.AddMarkupContent(12, "<i class=\"fas fa-print\"></i> ");
            builder.AddContent(13, item.Section);
            builder.CloseElement();
        }
    };

    /// <summary>
    /// Caps the content at 85% of the viewport height and lets it scroll vertically. ChildContent
    /// sits inside the CascadingValue so that descendants can receive this ModalToolbarItems.
    /// </summary>
    private void BuildWindowContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "max-height:85vh;overflow:auto;overflow-x:hidden;");
        builder.OpenComponent<CascadingValue<ModalToolbarItems>>(2);
        builder.AddAttribute(3, "Value", this.ModalToolbarItems);
        builder.AddAttribute(4, "ChildContent", new RenderFragment(content =>
        {
            content.AddContent(5, this.ChildContent);
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private static void BuildWindowActions(RenderTreeBuilder builder)
    {
        // The window's only action is the built-in Close, which leads to VisibleChanged and so to
        // ModalClosed.
        builder.OpenComponent<WindowAction>(0);
        builder.AddAttribute(1, "Name", "Close");
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render, so the collections exist before ChildContent is rendered
    /// and can add to them.
    /// </summary>
    protected override void OnInitialized()
    {
        this.ModalToolbarItems = new ModalToolbarItems();

        // Any change to either collection re-renders the modal, so the title menus reflect the
        // current items.
        this.ModalToolbarItems.ReportItems.CollectionChanged += MenuItemsCollectionChangedCallback;
        this.ModalToolbarItems.ActionItems.CollectionChanged += MenuItemsCollectionChangedCallback;
    }

    /// <summary>
    /// Guards the disposed flag, so a collection-change callback cannot interleave with Dispose.
    /// </summary>
    private object disposeLock = new object();
    private bool disposed = false;
    private void MenuItemsCollectionChangedCallback(object? sender, EventArgs args)
    {
        // The check and the StateHasChanged call happen under the same lock, so after Dispose has
        // set the flag no re-render is requested.
        lock (this.disposeLock)
        {
            if (!this.disposed)
            {
                this.StateHasChanged();
            }
        }
    }

    /// <summary>
    /// Sets the flag before detaching both handlers, all inside the lock the callback also takes.
    /// </summary>
    public void Dispose()
    {
        lock (this.disposeLock)
        {
            this.disposed = true;
            this.ModalToolbarItems.ReportItems.CollectionChanged -= MenuItemsCollectionChangedCallback;
            this.ModalToolbarItems.ActionItems.CollectionChanged -= MenuItemsCollectionChangedCallback;
        }
    }
}
