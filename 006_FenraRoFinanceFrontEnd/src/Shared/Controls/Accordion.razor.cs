/*
 * Collapsible panel that renders a clickable title bar with a chevron and, only while expanded,
 * the child content. Collapsed is both a parameter and local state. Clicking the title flips it in
 * place, and when an Id is set that Id is reported through ToggledElement so a parent can react.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.Finance.FrontEnd.Shared.Controls
{
    public class Accordion : ComponentBase
    {
        [Parameter]
        public RenderFragment ChildContent { get;set; }

        [Parameter]
        public bool Collapsed { get;set; }

        [Parameter]
        public string Title { get;set; }

        [Parameter]
        public int? Id { get;set; }

        [Parameter]
        public EventCallback<int?> ToggledElement { get; set; }
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            // With Id 5 the element id becomes "collapsable-5"; without an Id the attribute value
            // is 0.
            __builder.AddAttribute(1, "id", (this.Id.HasValue ? ("collapsable-" + this.Id) : 0));
            __builder.AddAttribute(2, "class", "collapsable");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "title");
            __builder.AddAttribute<MouseEventArgs>(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(Toggle)));
            if (this.Collapsed)
            {
                __builder.AddMarkupContent(6, "<i class=\"fas fa-chevron-right mr-1\"></i>");
            }
            else
            {
                __builder.AddMarkupContent(7, "<i class=\"fas fa-chevron-down mr-1\"></i>");
            }
            __builder.AddContent(8, this.Title);
            __builder.CloseElement();
            __builder.CloseElement();
            if (!this.Collapsed)
            {
                __builder.OpenElement(9, "div");
                __builder.AddAttribute(10, "id", (this.Id.HasValue ? ("collapsable-panel-" + this.Id) : 0));
                __builder.AddAttribute(11, "class", "collapsable-panel");
                __builder.AddContent(12, this.ChildContent);
                __builder.CloseElement();
            }
        }

        private async void Toggle()
        {
            // The flip is local, and a later parameter set of Collapsed by the parent overwrites
            // it. The parent only hears of the flip through ToggledElement, and only when Id is
            // set.
            Collapsed = !Collapsed;
            if (Id != null)
                await ToggledElement.InvokeAsync(Id);
        }
    }
}
