/*
 * Renders a routable Blazor page made of a page title and a card whose body holds a Telerik tab
 * strip with three tabs, each hosting one child component with no parameters. The render tree is
 * built by hand, so every Open call is paired with a Close call in reverse order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.Configuration;
using Telerik.Blazor.Components;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.MazikesEnergies
{
    /// <summary>
    /// The page is reached at this route, and its layout is the one LayoutChooser picks.
    /// </summary>
    [Route("/Diaxeirisi/MazikesEnergeiesProsopiko")]
    [Layout(typeof(LayoutChooser))]
    public class MazikesEnergeiesProsopikoList : ComponentBase
    {
        [Inject]
        public BlazorAppOptions BlazorAppOptions { get; set; }

        /// <summary>
        /// Sequence numbers are fixed literals, so Blazor's diffing can match nodes between
        /// renders; each number belongs to one source position.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            // PageTitle receives its text through a ChildContent fragment rather than a plain
            // string attribute.
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            {
                title.AddMarkupContent(2, "Μαζικές Ενέργειες");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");

            builder.OpenElement(4, "section");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card");
            // AddMarkupContent inserts this header as raw HTML without escaping, so any dynamic
            // text placed here would need encoding.
            builder.AddMarkupContent(7, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-layer-group\"></i> Μαζικές Ενέργειες</h4></div>\r\n        ");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "card-body");

            // The tabs appear in the order their TabStripTab components are opened inside this
            // fragment.
            builder.OpenComponent<TelerikTabStrip>(10);
            builder.AddAttribute(11, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<TabStripTab>(12);
                tabs.AddAttribute(13, "Title", "Άνοιγμα Εργαζομένων");
                tabs.AddAttribute(14, "ChildContent", (RenderFragment)(tab =>
                {
                    // The tab's content is only this child component, opened and closed
                    // immediately with no attributes.
                    tab.OpenComponent<MazikiEnarksiErgazomenon>(15);
                    tab.CloseComponent();
                }));
                tabs.CloseComponent();
                tabs.AddMarkupContent(16, "\r\n                ");

                tabs.OpenComponent<TabStripTab>(17);
                tabs.AddAttribute(18, "Title", "Προσθήκη Εγγράφου");
                tabs.AddAttribute(19, "ChildContent", (RenderFragment)(tab =>
                {
                    tab.OpenComponent<MazikiProsthikiEggrafou>(20);
                    tab.CloseComponent();
                }));
                tabs.CloseComponent();
                tabs.AddMarkupContent(21, "\r\n                ");

                tabs.OpenComponent<TabStripTab>(22);
                tabs.AddAttribute(23, "Title", "Αντιστοίχιση Ειδών Αδείας Αιτήσεων");
                tabs.AddAttribute(24, "ChildContent", (RenderFragment)(tab =>
                {
                    tab.OpenComponent<MazikiAntistoixisiEidonAdeiasAitiseon>(25);
                    tab.CloseComponent();
                }));
                tabs.CloseComponent();
            }));
            builder.CloseComponent();

            // These close, in order, the card-body div, the card div and the section opened above.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
