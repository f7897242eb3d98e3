/*
 * Renders the progress of a pull from the apografi source as a stack of status rows, for units,
 * unit hierarchy, positions and employees, followed by an error alert. The parent sets the Dto
 * parameter and re-renders with each new snapshot. Each row appears only when its sub-progress
 * object is non-null. RenderStatusIcon picks the row's icon from that row's Finished flag and the
 * shared HasStoppingError flag. The markup is built by hand with RenderTreeBuilder, so every
 * element opened must be closed in the same order.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Utilities.Apografi
{
    [Layout(typeof(MainLayout))]
    public class ApografiProgress : ComponentBase
    {
        [Parameter]
        public ApografiProgressDto Dto { get; set; }

        /// <summary>
        /// The sequence numbers are fixed literals so Blazor's diff can match frames between
        /// renders, and each row has its own block (2–18, 20–25, 30–46, 50–66, 70–72). A new
        /// element needs an unused number inside its block. A null Dto renders only the empty outer
        /// section.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "section");
            builder.AddAttribute(1, "class", "mt-2");

            if (Dto != null)
            {
                // In the units row the text depends on the count first and the error second. With
                // AllItemsCount 12, for example, the counts are shown even if the run has not
                // finished or has stopped. With a count of 0 the row shows a waiting message, or a
                // not-completed message once HasStoppingError is set.
                if (Dto.MonadesProg != null)
                {
                    builder.OpenElement(2, "div");
                    builder.AddAttribute(3, "class", "d-flex align-items-baseline mb-2");
                    // The region gives RenderStatusIcon its own sequence scope, so its numbers 0–2
                    // do not clash with this method's numbers.
                    builder.OpenRegion(4);
                    RenderStatusIcon(builder, Dto.MonadesProg.Finished, Dto.HasStoppingError);
                    builder.CloseRegion();
                    builder.OpenElement(5, "div");
                    builder.AddAttribute(6, "class", "ml-1");
                    // The span holds three bold numbers in one sentence: fetched, then updated,
                    // then created. Each b element is closed right after its number.
                    if (Dto.MonadesProg.AllItemsCount > 0)
                    {
                        builder.OpenElement(7, "span");
                        builder.AddContent(8, "Αντλήθηκαν ");
                        builder.OpenElement(9, "b");
                        builder.AddContent(10, Dto.MonadesProg.AllItemsCount);
                        builder.CloseElement();
                        builder.AddContent(11, " μονάδες εκ των οποίων ενημερώθηκαν ");
                        builder.OpenElement(12, "b");
                        builder.AddContent(13, Dto.MonadesProg.ItemsUpdated);
                        builder.CloseElement();
                        builder.AddContent(14, " και δημιουργήθηκαν ");
                        builder.OpenElement(15, "b");
                        builder.AddContent(16, Dto.MonadesProg.ItemsCreated);
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    else if (!Dto.HasStoppingError)
                    {
                        builder.AddMarkupContent(17, "<span>Αναμονή για άντληση μονάδων...</span>");
                    }
                    else
                    {
                        builder.AddMarkupContent(18, "<span>Η άντληση μονάδων δεν ολοκληρώθηκε...</span>");
                    }
                    // The first close ends the ml-1 text div and the second ends the row div
                    // opened at sequence 2.
                    builder.CloseElement();
                    builder.CloseElement();
                }

                // The hierarchy row has no counts. Its text follows the same order as the icon:
                // finished, else stopped, else waiting.
                if (Dto.MonadesIerarxiaProg != null)
                {
                    builder.OpenElement(20, "div");
                    builder.AddAttribute(21, "class", "d-flex align-items-baseline mb-2");
                    builder.OpenRegion(22);
                    RenderStatusIcon(builder, Dto.MonadesIerarxiaProg.Finished, Dto.HasStoppingError);
                    builder.CloseRegion();
                    // Each message here is a complete markup string that includes its own ml-1
                    // div, so only the row div is closed below.
                    if (Dto.MonadesIerarxiaProg.Finished)
                    {
                        builder.AddMarkupContent(23, "<div class=\"ml-1\"><span>Η ιεραρχία των μονάδων δημιουργήθηκε με επιτυχία</span></div>");
                    }
                    else if (Dto.HasStoppingError)
                    {
                        builder.AddMarkupContent(24, "<div class=\"ml-1\"><span>Η ιεραρχία των μονάδων δεν ολοκληρώθηκε</span></div>");
                    }
                    else
                    {
                        builder.AddMarkupContent(25, "<div class=\"ml-1\"><span>Αναμονή για δημιουργία ιεραρχίας μονάδων ...</span></div>");
                    }
                    builder.CloseElement();
                }

                // Same structure as the units row, but fed from TheseisProg with the positions
                // wording.
                if (Dto.TheseisProg != null)
                {
                    builder.OpenElement(30, "div");
                    builder.AddAttribute(31, "class", "d-flex align-items-baseline mb-2");
                    builder.OpenRegion(32);
                    RenderStatusIcon(builder, Dto.TheseisProg.Finished, Dto.HasStoppingError);
                    builder.CloseRegion();
                    builder.OpenElement(33, "div");
                    builder.AddAttribute(34, "class", "ml-1");
                    if (Dto.TheseisProg.AllItemsCount > 0)
                    {
                        builder.OpenElement(35, "span");
                        builder.AddContent(36, "Αντλήθηκαν ");
                        builder.OpenElement(37, "b");
                        builder.AddContent(38, Dto.TheseisProg.AllItemsCount);
                        builder.CloseElement();
                        builder.AddContent(39, " θέσεις εκ των οποίων ενημερώθηκαν ");
                        builder.OpenElement(40, "b");
                        builder.AddContent(41, Dto.TheseisProg.ItemsUpdated);
                        builder.CloseElement();
                        builder.AddContent(42, " και δημιουργήθηκαν ");
                        builder.OpenElement(43, "b");
                        builder.AddContent(44, Dto.TheseisProg.ItemsCreated);
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    else if (!Dto.HasStoppingError)
                    {
                        builder.AddMarkupContent(45, "<span>Αναμονή για άντληση θέσεων...</span>");
                    }
                    else
                    {
                        builder.AddMarkupContent(46, "<span>Η άντληση θέσεων δεν ολοκληρώθηκε...</span>");
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }

                // Same structure as the units row, but fed from ErgazomenoiProg with the employees
                // wording.
                if (Dto.ErgazomenoiProg != null)
                {
                    builder.OpenElement(50, "div");
                    builder.AddAttribute(51, "class", "d-flex align-items-baseline mb-2");
                    builder.OpenRegion(52);
                    RenderStatusIcon(builder, Dto.ErgazomenoiProg.Finished, Dto.HasStoppingError);
                    builder.CloseRegion();
                    builder.OpenElement(53, "div");
                    builder.AddAttribute(54, "class", "ml-1");
                    if (Dto.ErgazomenoiProg.AllItemsCount > 0)
                    {
                        builder.OpenElement(55, "span");
                        builder.AddContent(56, "Αντλήθηκαν ");
                        builder.OpenElement(57, "b");
                        builder.AddContent(58, Dto.ErgazomenoiProg.AllItemsCount);
                        builder.CloseElement();
                        builder.AddContent(59, " εργαζόμενοι εκ των οποίων ενημερώθηκαν ");
                        builder.OpenElement(60, "b");
                        builder.AddContent(61, Dto.ErgazomenoiProg.ItemsUpdated);
                        builder.CloseElement();
                        builder.AddContent(62, " και δημιουργήθηκαν ");
                        builder.OpenElement(63, "b");
                        builder.AddContent(64, Dto.ErgazomenoiProg.ItemsCreated);
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    else if (!Dto.HasStoppingError)
                    {
                        builder.AddMarkupContent(65, "<span>Αναμονή για άντληση εργαζομένων...</span>");
                    }
                    else
                    {
                        builder.AddMarkupContent(66, "<span>Η άντληση εργαζομένων δεν ολοκληρώθηκε...</span>");
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }

                // The message is added with AddContent, so StoppingError is rendered as text and
                // not as markup. The alert appears below any rows, whichever of them are present.
                if (Dto.HasStoppingError)
                {
                    builder.OpenElement(70, "div");
                    builder.AddAttribute(71, "class", "alert alert-danger");
                    builder.AddContent(72, Dto.StoppingError);
                    builder.CloseElement();
                }
            }

            // Closes the outer section, and runs whether or not Dto was null.
            builder.CloseElement();
        }

        /// <summary>
        /// Finished takes precedence over the error flag. If units finished and the run later
        /// stopped on positions, units shows the check and positions shows the cross, while
        /// unfinished rows with no error show a spinner. Only one of the three branches runs, and
        /// the caller's region scopes the sequence numbers.
        /// </summary>
        private static void RenderStatusIcon(RenderTreeBuilder builder, bool finished, bool hasStoppingError)
        {
            if (finished)
            {
                builder.AddMarkupContent(0, "<i class=\"fas fa-check text-success\"></i>");
            }
            else if (hasStoppingError)
            {
                builder.AddMarkupContent(1, "<i class=\"fa-solid fa-xmark text-danger\"></i>");
            }
            else
            {
                builder.AddMarkupContent(2, "<div class=\"spinner-border spinner-border-sm text-secondary\" role=\"status\"></div>");
            }
        }
    }
}
