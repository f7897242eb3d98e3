/*
 * Shows a clickable header with a plus or minus icon and renders ChildContent only while expanded.
 * The open state lives in IsContentShowing, which is seeded once from OpenOnInitialize and flipped
 * by each click on the header; each flip re-renders the component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls
{
    public class CollapsePanel : ComponentBase
    {
        [Parameter]
        public string Title { get; set;}

        [Parameter]
        public string TitleClass { get; set;}

        [Parameter]
        public string Class { get; set;}

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public bool OpenOnInitialize { get; set; }

        /// <summary>
        /// Not a parameter, so parent re-renders do not reset it; OpenOnInitialize is copied in
        /// only on first initialization.
        /// </summary>
        public bool IsContentShowing { get; set;}

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", Class);

            builder.OpenElement(2, "div");
            // The bottom border is drawn only while the panel is collapsed.
            builder.AddAttribute(3, "class", TitleClass + " taldevel-collapse d-flex align-items-center justify-content-between pb-1 " + (IsContentShowing ? "" : "border-bottom"));
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsContentShowing = !IsContentShowing; }));
            builder.OpenElement(5, "span");
            builder.AddAttribute(6, "class", "text-uppercase");
            // Title is rendered as raw HTML.
            builder.AddContent(7, (MarkupString)Title);
            builder.CloseElement();

            if (IsContentShowing)
            {
                builder.AddMarkupContent(8, "<i class=\"fa-solid fa-minus\" style=\"font-size: 13px;\"></i>");
            }
            else
            {
                builder.AddMarkupContent(9, "<i class=\"fa-solid fa-plus\" style=\"font-size: 20px;\"></i>");
            }

            builder.CloseElement();

            // When collapsed, ChildContent leaves the render tree, so components inside it are
            // disposed and start fresh on the next expand.
            if (IsContentShowing)
            {
                builder.AddContent(10, ChildContent);
            }

            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n\r\n");
            // The cursor rule is emitted with every panel instance, after its outer div.
            builder.AddMarkupContent(12, "<style>\r\n    .taldevel-collapse:hover, \r\n    .taldevel-collapse:active,\r\n    .taldevel-collapse:focus {\r\n        cursor: pointer;\r\n    }\r\n</style>");
        }

        protected override void OnInitialized()
        {
            IsContentShowing = OpenOnInitialize;
        }
    }
}
