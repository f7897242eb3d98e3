/*
 * Renders a Telerik menu with one top-level entry whose submenu lists the Actions parameter.
 * OnInitialized builds that single root item from SectionName and IconClass into Energeies.
 * OnParametersSet then attaches Actions as the root's children. BuildRenderTree binds Energeies to
 * the menu and names SubSectionList as the child field. Every item, root or child, is drawn by the
 * same template: a link for items with a Page, otherwise a button that calls the item's
 * OnItemClicked, optionally followed by a hover tooltip. Nothing is rendered unless at least one
 * action is visible.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System.Linq;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls
{
    public class ActionsHandler : ComponentBase
    {
        /// <summary>
        /// Child entries of the root menu item. Null or an empty list leaves the root with no
        /// children, and the whole menu is hidden unless some entry has IsVisible set.
        /// </summary>
        [Parameter]
        public List<ActionMenuItem> Actions { get; set;}

        /// <summary>
        /// Holds the single root item created in OnInitialized, and is the list the menu is bound
        /// to.
        /// </summary>
        public List<ActionMenuItem> Energeies { get; set;}


        /// <summary>
        /// Read only in OnInitialized, so changes to this or to IconClass after initialization do
        /// not reach the root item.
        /// </summary>
        [Parameter]
        public string SectionName { get; set;} = "ΕΝΕΡΓΕΙΕΣ";

        [Parameter]
        public string IconClass { get; set;} = "fas fa-bolt";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Actions != null && Actions.Any(a => a.IsVisible))
            {
                // Only the root list is bound as Data; the actions appear because the menu reads
                // each item's SubSectionList as its children.
                builder.OpenComponent<TelerikMenu<ActionMenuItem>>(0);
                builder.AddAttribute(1, "Data", Energeies);
                builder.AddAttribute(2, "Class", "btn btn-outline-light mb-0 p-0 mr-1");
                builder.AddAttribute(3, "ItemsField", "SubSectionList");
                builder.AddAttribute(4, "ItemTemplate", (RenderFragment<ActionMenuItem>)(item => itemBuilder =>
                {
                    // Hidden entries produce no markup from this template.
                    if (!item.IsVisible)
                    {
                        return;
                    }

                    // Items with children get extra padding; for the root with Actions non-empty
                    // this gives "btn btn-outline-light btn-sm mb-0 text-primary p-1".
                    var buttonClass = "btn btn-outline-light btn-sm mb-0 text-primary " + (item.SubSectionList != null ? "p-1" : "");

                    // An item with a Page becomes a link that opens in a new tab and never calls
                    // OnItemClicked.
                    if (!string.IsNullOrWhiteSpace(item.Page))
                    {
                        itemBuilder.OpenElement(5, "a");
                        itemBuilder.AddAttribute(6, "class", buttonClass);
                        itemBuilder.AddAttribute(7, "href", item.Page);
                        itemBuilder.AddAttribute(8, "target", "_blank");
                        itemBuilder.OpenElement(9, "i");
                        itemBuilder.AddAttribute(10, "class", item.IconClass);
                        itemBuilder.CloseElement();
                        itemBuilder.AddContent(11, " ");
                        itemBuilder.AddContent(12, item.Section);
                        itemBuilder.CloseElement();
                    }
                    else
                    {
                        itemBuilder.OpenElement(13, "button");
                        itemBuilder.AddAttribute(14, "type", "button");
                        itemBuilder.AddAttribute(15, "class", buttonClass);
                        itemBuilder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { item.OnItemClicked?.Invoke(item); }));
                        // The browser default and the bubbling of the click are suppressed only
                        // for items with children; leaf buttons let the click propagate.
                        itemBuilder.AddEventPreventDefaultAttribute(17, "onclick", item.SubSectionList != null);
                        itemBuilder.AddEventStopPropagationAttribute(18, "onclick", item.SubSectionList != null);
                        itemBuilder.OpenElement(19, "i");
                        itemBuilder.AddAttribute(20, "class", item.IconClass);
                        itemBuilder.CloseElement();
                        itemBuilder.AddContent(21, " ");
                        itemBuilder.AddContent(22, item.Section);

                        if (!string.IsNullOrWhiteSpace(item.ExtraInfo))
                        {
                            itemBuilder.OpenElement(23, "i");
                            // The tooltip finds its icon through this id, so UniqueId must differ
                            // between rendered items and form a valid CSS id selector.
                            itemBuilder.AddAttribute(24, "id", $"extraInfo-{item.UniqueId}");
                            itemBuilder.AddAttribute(25, "class", "far fa-question-circle ml-1 text-info fa-lg");
                            itemBuilder.CloseElement();
                            itemBuilder.AddMarkupContent(26, "\r\n                                ");
                            itemBuilder.OpenComponent<TelerikTooltip>(27);
                            itemBuilder.AddAttribute(28, "TargetSelector", $"#extraInfo-{item.UniqueId}");
                            itemBuilder.AddAttribute(29, "ShowOn", TooltipShowEvent.Hover);
                            itemBuilder.AddAttribute(30, "Width", "300px");
                            itemBuilder.AddAttribute(31, "Position", TooltipPosition.Bottom);
                            itemBuilder.AddAttribute(32, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltipBuilder =>
                            {
                                // ExtraInfo is emitted as raw HTML, not as encoded text.
                                tooltipBuilder.AddContent(33, (MarkupString)item.ExtraInfo);
                            }));
                            itemBuilder.CloseComponent();
                        }

                        itemBuilder.CloseElement();
                    }
                }));
                builder.CloseComponent();
            }
        }

        protected override void OnInitialized()
        {
            Energeies = new List<ActionMenuItem>()
            {
                new ActionMenuItem()
                {
                    IsVisible = true,
                    Section = SectionName,
                    IconClass = IconClass,
                    SubSectionList = null
                }
            };

        }

        protected override void OnParametersSet()
        {
            // Runs after OnInitialized, so the root item already exists; the Actions list
            // reference itself is assigned, not a copy.
            var energeia = Energeies.FirstOrDefault();
            energeia.SubSectionList = Actions?.Count > 0 ? Actions : null;
        }
    }
}
