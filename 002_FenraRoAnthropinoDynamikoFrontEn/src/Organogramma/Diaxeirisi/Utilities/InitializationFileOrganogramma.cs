/*
 * Renders a fieldset form for importing an initialization file, using the same layout as the other
 * utility forms: a form with container classes, a Bootstrap row, and a full-width EgFieldSet. The
 * fieldset's Content holds a caution note and a file area div with no children.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Utilities
{
    [Layout(typeof(MainLayout))]
    public class InitializationFileOrganogramma : ComponentBase
    {
        /// <summary>
        /// Sequence numbers are fixed literals so Blazor's diff can match nodes across renders, and
        /// the Content lambda continues the numbering at 8.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            //Initialization
            builder.OpenElement(0, "form");
            builder.AddAttribute(1, "class", "form container-fluid mb-2");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row");
            builder.OpenComponent<EgFieldSet>(4);
            builder.AddAttribute(5, "Label", "Εισαγωγή Αρχείου Αρχικοποίησης");
            builder.AddAttribute(6, "Class", "col-12");
            builder.AddAttribute(7, "Content", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.AddMarkupContent(8, "<p class=\"mb-1 text-secondary\">Χρησιμοποιείστε τη λειτουργία Αρχικοποίησης μόνο σε κενές βάσεις.</p><div class=\"custom-file center-block d-block mt-1\"></div>");
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
