/*
 * Status icon for an entity, chosen from the IsEgkyro and IsAkyrotiko flags. A Telerik tooltip
 * shows each icon's title attribute on hover. Deriving from the detection-strategy base, it
 * re-renders only when its parameters are set.
 */
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.Finance.FrontEnd.Shared.Controls
{
    public class BasicEntityStatus : Abstract.AbstractDetectionStrategyComponent 
    {
        [Parameter]
        public bool IsEgkyro { get; set; }
        [Parameter]
        public bool IsAkyrotiko {  get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "text-center my-auto");
            __builder.OpenComponent<Telerik.Blazor.Components.TelerikTooltip>(2);
            __builder.AddComponentParameter(3, "TargetSelector", "i[title]");
            __builder.CloseComponent();

            // IsAkyrotiko takes precedence. With both flags true the warning icon is shown, and
            // with both false the danger icon is shown.
            if (IsEgkyro && !IsAkyrotiko) 
            {
                __builder.AddMarkupContent(4, "<i title=\"Έγκυρο\" class=\"fa-solid fa-circle-check text-success fa-fw\"></i>");
            }
            else if (IsAkyrotiko) 
            {
                __builder.AddMarkupContent(5, "<i title=\"Ακυρωτικό\" class=\"fas fa-times-rectangle text-warning fa-fw\"></i>");
            }
            else 
            {
                __builder.AddMarkupContent(6, "<i title=\"Άκυρωμένο\" class=\"fa-solid fa-circle-xmark text-danger fa-fw\"></i>");
            }
            
            __builder.CloseElement();
        }
    }
}
