/*
 * Shows the progress of a bulk template-assignment run through a TaldevelProgressBar, using a
 * progress DTO supplied by the parent. ProgressBarValue turns the processed and total counts into
 * an integer percentage. The render tree feeds that value, the finished flag and the error state
 * into the bar, and builds the header, info and error templates from the same DTO. Nothing renders
 * until the parent provides the DTO, and each new render reflects its current counts.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;



namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.AnathesiProtypouMisthodosias
{
    [Layout(typeof(LayoutChooser))]
    public class AnathesiProtypouProgress : ComponentBase
    {
        /// <summary>
        /// May be null, in which case BuildRenderTree emits nothing. Errors is read without a null
        /// check, so it must be non-null whenever the DTO is set.
        /// </summary>
        [Parameter]
        public AnathesiProtyponMisthodosiasProgressDto YpologismosProgress { get; set; }


        /// <summary>
        /// Multiplying before dividing keeps precision in integer math: 7 of 20 gives 700 / 20 =
        /// 35, whereas 7 / 20 * 100 would give 0. The division truncates, so 2 of 3 gives 66. A
        /// total of 0 or less returns 0 instead of dividing by zero. The getter reads
        /// YpologismosProgress unguarded, so it is safe to call only after the null check in
        /// BuildRenderTree.
        /// </summary>
        public int ProgressBarValue
        {
            get
            {
                if (YpologismosProgress.SynoloEggrafon <= 0)
                {
                    return 0;
                }

                return (YpologismosProgress.YpologismenesEggrafes * 100 / YpologismosProgress.SynoloEggrafon);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (YpologismosProgress == null)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "m-2");
            builder.OpenComponent<TaldevelProgressBar>(2);
            builder.AddAttribute(3, "Value", ProgressBarValue);
            builder.AddAttribute(4, "HasFinished", YpologismosProgress.Finished);
            // Only a stopping error marks the bar as failed; non-stopping errors are still listed
            // by ErrorTemplate.
            builder.AddAttribute(5, "HasError", YpologismosProgress.Errors.Any(x => x.IsStoppingError));
            builder.AddAttribute(6, "HeaderTemplate", (RenderFragment)(headerBuilder =>
            {
                headerBuilder.AddMarkupContent(7, "Ανάθεση Προτύπου");
            }));
            builder.AddAttribute(8, "InfoTemplate", (RenderFragment)(infoBuilder =>
            {
                infoBuilder.AddMarkupContent(9, "<span style=\"font-weight:normal\">Έχουν δημιουργηθεί </span>");
                infoBuilder.OpenElement(10, "span");
                infoBuilder.AddAttribute(11, "style", "font-weight:bold");
                infoBuilder.AddContent(12, YpologismosProgress.YpologismenesEggrafes);
                infoBuilder.CloseElement();
                infoBuilder.AddMarkupContent(13, "<span style=\"font-weight:normal\"> από </span>");
                infoBuilder.OpenElement(14, "span");
                infoBuilder.AddAttribute(15, "style", "font-weight:bold");
                infoBuilder.AddContent(16, YpologismosProgress.SynoloEggrafon);
                infoBuilder.CloseElement();
                // The remaining-time span appears only when minutes or seconds is positive, so a
                // zero estimate shows no timer.
                if (YpologismosProgress.YpoloipomenosXronosLepta > 0 || YpologismosProgress.YpoloipomenosXronosDeuterolepta > 0)
                {
                    infoBuilder.OpenElement(17, "span");
                    infoBuilder.AddAttribute(18, "class", "ml-2");
                    infoBuilder.AddMarkupContent(19, "Χρόνος που απομένει: Λεπτά: ");
                    infoBuilder.AddContent(20, YpologismosProgress.YpoloipomenosXronosLepta);
                    infoBuilder.AddMarkupContent(21, " Δευτερόλεπτα: ");
                    infoBuilder.AddContent(22, YpologismosProgress.YpoloipomenosXronosDeuterolepta);
                    infoBuilder.CloseElement();
                }
            }));
            builder.AddAttribute(23, "ErrorTemplate", (RenderFragment)(errorBuilder =>
            {
                // The same sequence numbers repeat for each error, which Blazor accepts inside a
                // loop by matching the frames in order.
                foreach (MazikiEnergeiaErrorDto error in YpologismosProgress.Errors)
                {
                    errorBuilder.OpenElement(24, "p");
                    errorBuilder.AddMarkupContent(25, "Σφάλμα: ");
                    errorBuilder.AddContent(26, error.ErrorMessage);
                    errorBuilder.CloseElement();
                }
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}
