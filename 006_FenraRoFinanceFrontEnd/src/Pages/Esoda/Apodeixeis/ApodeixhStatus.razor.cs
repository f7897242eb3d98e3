/*
 * Shows a receipt's status as a single icon in a centered cell, or nothing when the row has no
 * Model or an Id of 0. Akyrotiko takes precedence: when it is set, the warning icon is shown
 * whatever EinaiEgkyro says. Each icon's title becomes its tooltip.
 */
using FenraRo.Core.Models;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FluentValidation;
using FluentValidation.Results;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;


namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis
{
    [Layout(typeof(MainLayout))]
    public class ApodeixhStatus : AbstractDetectionStrategyComponent
    {
        [Parameter]
        public ApodeixhEsodonListDto Model { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "text-center my-auto");

            builder.OpenComponent<TelerikTooltip>(2);
            // The tooltip attaches to any icon inside this cell that has a title attribute, so the
            // status text appears on hover.
            builder.AddAttribute(3, "TargetSelector", "i[title]");
            builder.CloseComponent();

            if (Model != null && Model.Id != 0)
            {
                // Green check only when the receipt is marked valid and is not itself a cancelling
                // one.
                if (Model.EinaiEgkyro && !Model.Akyrotiko)
                {
                    builder.AddMarkupContent(4, "<i title=\"Έγκυρη\" class=\"fa-solid fa-circle-check text-success fa-fw\"></i>");
                }
                else if (Model.Akyrotiko)
                {
                    builder.AddMarkupContent(5, "<i title=\"Ακυρωτική\" class=\"fas fa-times-rectangle text-warning fa-fw\"></i>");
                }
                else
                {
                    // Reached when EinaiEgkyro is false and Akyrotiko is false.
                    builder.AddMarkupContent(6, "<i title=\"Άκυρωμένη\" class=\"fa-solid fa-circle-xmark text-danger fa-fw\"></i>");
                }
            }

            builder.CloseElement();
        }
    }
}
