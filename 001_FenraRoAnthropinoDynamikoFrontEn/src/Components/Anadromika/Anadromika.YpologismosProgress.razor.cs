/*
 * Renders a progress panel for a retroactive-pay calculation, reading every value from the
 * progress object on the AnadromikaStateService passed in as a parameter. BuildRenderTree draws
 * nothing until that object exists. After that it gives a TaldevelProgressBar the percentage, the
 * finished and error flags, and header, info and error templates. The templates read the progress
 * object at the moment they render, so the counts they show are current as of that render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika;

[Layout(typeof(LayoutChooser))]
public class AnadromikaYpologismosProgress : ComponentBase
{
    [Parameter]
    public AnadromikaStateService AnadromikaStateService { get; set; }

    /// <summary>
    /// Gives the share of records computed so far as a whole-number percentage. Multiplying before
    /// dividing keeps precision: 37 of 120 gives 3700 / 120 = 30. A total of zero or less gives 0
    /// instead of dividing by zero. There is no null check on the progress object here, so this
    /// relies on the guard in BuildRenderTree running first.
    /// </summary>
    public int ProgressBarValue =>
        AnadromikaStateService.YpologismosAnadromikouProgress.SynoloEggrafon <= 0
            ? 0
            : AnadromikaStateService.YpologismosAnadromikouProgress.YpologismenesEggrafes *
              100 / AnadromikaStateService.YpologismosAnadromikouProgress.SynoloEggrafon;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // If there is no progress object yet, the component renders empty output.
        if (AnadromikaStateService.YpologismosAnadromikouProgress == null)
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "m-2");

        builder.OpenComponent<TaldevelProgressBar>(2);
        builder.AddAttribute(3, "Value", ProgressBarValue);
        builder.AddAttribute(4, "HasFinished", AnadromikaStateService.YpologismosAnadromikouProgress.YpologismosCompleted);
        builder.AddAttribute(5, "HasError", AnadromikaStateService.YpologismosAnadromikouProgress.HasStoppingError);
        builder.AddAttribute(6, "HeaderTemplate", (RenderFragment)(header =>
        {
            header.AddMarkupContent(7, " Υπολογισμός Αναδρομικών ");
        }));
        builder.AddAttribute(8, "InfoTemplate", (RenderFragment)(info =>
        {
            var progress = AnadromikaStateService.YpologismosAnadromikouProgress;

            info.AddMarkupContent(9, "<span style=\"font-weight:normal\">Έχουν υπολογισθεί </span> ");
            info.OpenElement(10, "span");
            info.AddAttribute(11, "style", "font-weight:bold");
            info.AddContent(12, progress.YpologismenesEggrafes);
            info.CloseElement();
            info.AddMarkupContent(13, " ");
            info.AddMarkupContent(14, "<span style=\"font-weight:normal\"> από </span> ");
            info.OpenElement(15, "span");
            info.AddAttribute(16, "style", "font-weight:bold");
            info.AddContent(17, progress.SynoloEggrafon);
            info.CloseElement();

            // The remaining-time span appears only when the minutes or the seconds are positive,
            // so an estimate of 0 minutes and 0 seconds is hidden.
            if (progress.YpoloipomenosXronosLepta > 0 || progress.YpoloipomenosXronosDeuterolepta > 0)
            {
                info.OpenElement(18, "span");
                info.AddAttribute(19, "class", "ml-2");
                info.AddMarkupContent(20, "Χρόνος που απομένει: Λεπτά: ");
                info.AddContent(21, progress.YpoloipomenosXronosLepta);
                info.AddMarkupContent(22, " Δευτερόλεπτα: ");
                info.AddContent(23, progress.YpoloipomenosXronosDeuterolepta);
                info.CloseElement();
            }
        }));
        builder.AddAttribute(24, "ErrorTemplate", (RenderFragment)(error =>
        {
            // The progress message becomes the error body, paired with the HasError flag passed at
            // sequence 5.
            error.AddContent(25, AnadromikaStateService.YpologismosAnadromikouProgress.Message);
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }
}
