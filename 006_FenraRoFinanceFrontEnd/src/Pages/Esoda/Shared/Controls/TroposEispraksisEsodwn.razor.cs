/*
 * Renders a centred icon with a tooltip for how an income was collected, picked by comparing the
 * TroposEispraksisId parameter with three TroposEispraxhsEsodonEnum members. The TelerikTooltip
 * shows each icon's title attribute as its tooltip text.
 */
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Shared.Controls;

[Layout(typeof(MainLayout))]
public class TroposEispraksisEsodwn : AbstractDetectionStrategyComponent
{
    #region Parameters
    /// <summary>
    /// Gets or sets the ID of the method of money collection.
    /// </summary>
    [Parameter]
    public short? TroposEispraksisId { get; set; } = 0;
    #endregion

    #region Rendering
    /// <summary>
    /// Renders the icon that matches the method of money collection.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "text-center my-auto");
        builder.OpenComponent<TelerikTooltip>(2);
        // The "i[title]" selector matches the icons added below, so an icon without a title
        // attribute gets no tooltip.
        builder.AddComponentParameter(3, "TargetSelector", "i[title]");
        builder.CloseComponent();

        // A null id, or one equal to none of the three members, renders no icon and leaves only
        // the empty div and the tooltip.
        if (TroposEispraksisId == (short)TroposEispraxhsEsodonEnum.Metritois)
        {
            // Each branch keeps its own sequence number (4, 5, 6), so the renderer can tell the
            // icons apart when the id changes.
            builder.AddMarkupContent(4, "<i title=\"Μετρητά\" class=\"fa-solid fa-coins text-primary fa-fw\"></i>");
        }
        else if (TroposEispraksisId == (short)TroposEispraxhsEsodonEnum.Axiografo)
        {
            builder.AddMarkupContent(5, "<i title=\"Αξιόγραφο\" class=\"fa-solid fa-id-card text-primary fa-fw\"></i>");
        }
        else if (TroposEispraksisId == (short)TroposEispraxhsEsodonEnum.PistosiTrapLogariasmou)
        {
            builder.AddMarkupContent(6, "<i title=\"Πίστωση Τραπεζικού Λογαριασμού\" class=\"fas fa-regular fa-credit-card text-primary fa-fw\"></i>");
        }

        builder.CloseElement();
    }
    #endregion
}
