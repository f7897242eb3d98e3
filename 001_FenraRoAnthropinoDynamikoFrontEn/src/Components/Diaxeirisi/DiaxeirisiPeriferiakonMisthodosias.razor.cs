/*
 * Renders an administrator-only Blazor page that shows a fixed menu of links to payroll
 * reference-table pages and then places the DiaxeirisiPeriferiakonProsopikou component below it.
 * The menu is one constant HTML string emitted as a single markup frame, so the page has no state,
 * parameters or data loading. Everything comes from BuildRenderTree, which writes the markup first
 * and the child component second, so the child always appears under the menu.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi;

/// <summary>
/// The Osyk link in the menu extends this path by one more segment, so this template does not match
/// it and that page is routed separately.
/// </summary>
[Route("/Diaxeirisi/DiaxeirisiPeriferiakonMisthodosia")]
[Layout(typeof(LayoutChooser))]
[Authorize(Roles = "Diacheiristis")]
public class DiaxeirisiPeriferiakonMisthodosias : ComponentBase
{
    /// <summary>
    /// Inserted as raw HTML with no escaping, so any edit must remain well-formed markup. Each link
    /// sits in a Bootstrap col-sm-4 column, giving three per row from the small breakpoint up. For
    /// example, the second group holds seven links and lays out as rows of 3, 3 and 1. The embedded
    /// line breaks, tabs and spaces only add whitespace to the output.
    /// </summary>
    private const string MenuMarkup =
        "<div class=\"card\"><div class=\"card-header text-light gradient-header d-flex py-1\"><h4 class=\"card-title\"><i class=\"far fa-list-alt\"></i> Διαχείριση Περιφερειακών Πινάκων Μισθοδοσίας</h4></div>\r\n" +
        "    <div class=\"card-body mx-2\"><h5 class=\"diaxeirisi-item-header\">Γενικά</h5>\r\n" +
        "        <div class=\"row diaxeirisi-item-content\"><div class=\"col-sm-4\"><ul><li><a href=\"/Diaxeirisi/OmadaYpologismouMisthodosias\"><i class=\"fas fa-table\"></i> Ομάδες Υπολ/μού Μισθοδοσίας\r\n" +
        "                        </a></li></ul></div>\r\n" +
        "\t\t\t<div class=\"col-sm-4\"><ul><li><a href=\"/Diaxeirisi/EidosMisthodosias\"><i class=\"fas fa-table\"></i> Είδη Μισθοδοσίας \r\n" +
        "                        </a></li></ul></div>\r\n" +
        "\t\t\t<div class=\"col-sm-4\"><ul><li><a href=\"/Diaxeirisi/TyposYpologismou\"><i class=\"fas fa-table\"></i> Τύποι Υπολογισμού\r\n" +
        "                        </a></li></ul></div></div>\r\n" +
        "        <h5 class=\"diaxeirisi-item-header\">Στοιχεία Μισθοδοσίας</h5>\r\n" +
        "        <div class=\"row diaxeirisi-item-content\"><div class=\"col-sm-4\"><ul><li><a href=\"/Diaxeirisi/StoicheioMisthodosiasOmada\"><i class=\"fas fa-table\"></i> Ομάδες Στοιχείων Μισθοδοσίας\r\n" +
        "                        </a></li></ul></div>\r\n" +
        "            <div class=\"col-sm-4\"><ul><li><a href=\"/Diaxeirisi/StoicheioMisthodosiasProtypo\"><i class=\"fas fa-table\"></i> Στοιχεία Μισθοδοσίας\r\n" +
        "                        </a></li></ul></div>\r\n" +
        "            <div class=\"col-sm-4\"><ul><li><a href=\"/Diaxeirisi/EidosSymvasisStoicheiaMisthodosias\"><i class=\"fas fa-table\"></i> Συνδέσεις Είδους Σύμβασης με Στοιχεία Μισθοδοσίας\r\n" +
        "                        </a></li></ul></div>\r\n" +
        "            <div class=\"col-sm-4\"><ul><li><a href=\"/Diaxeirisi/ProtypaMisthodosias\"><i class=\"fas fa-table\"></i> Πρότυπα Μισθοδοσίας\r\n" +
        "                        </a></li></ul></div>\r\n" +
        "            <div class=\"col-sm-4\"><ul><li><a href=\"/Diaxeirisi/StoicheioMisthodosiasEktyposi\"><i class=\"fas fa-table\"></i> Στοιχεία Μισθοδοσίας Περιγραφές Εκτύπωσης\r\n" +
        "                        </a></li></ul></div>\r\n" +
        "            <div class=\"col-sm-4\"><ul><li><a href=\"/Diaxeirisi/ProtypoEidikisFormasAnalysis\"><i class=\"fas fa-table\"></i> Πρότυπα Ειδικής Φόρμας Ανάλυσης\r\n" +
        "                        </a></li></ul></div>\r\n" +
        "            <div class=\"col-sm-4\"><ul><li><a href=\"/Diaxeirisi/DiaxeirisiPeriferiakonMisthodosia/Osyk\"><i class=\"fas fa-table\"></i> ΟΣΥΚ\r\n" +
        "                        </a></li></ul></div></div>\r\n" +
        "        <h5 class=\"diaxeirisi-item-header\">ΕΑΠ / ΑΠΔ</h5>\r\n" +
        "        <div class=\"row diaxeirisi-item-content\"><div class=\"col-sm-4\"><ul><li><a href=\"/Diaxeirisi/EapForeasKratiseon\"><i class=\"fas fa-table\"></i> Φορείς ΕΑΠ\r\n" +
        "                        </a></li></ul></div>\r\n" +
        "            <div class=\"col-sm-4\"><ul><li><a href=\"/Diaxeirisi/Protypa-apd\"><i class=\"fas fa-table\"></i> Πρότυπα Παραμετροποίησης ΑΠΔ\r\n" +
        "                        </a></li></ul></div></div>\r\n" +
        "        <h5 class=\"diaxeirisi-item-header\">Φόροι</h5>        \r\n" +
        "        <div class=\"row diaxeirisi-item-content\"><div class=\"col-sm-4\"><ul><li><a href=\"/Diaxeirisi/KatigoriaForou\"><i class=\"fas fa-table\"></i> Κατηγορίες Φόρων\r\n" +
        "                        </a></li></ul></div>\r\n" +
        "            <div class=\"col-sm-4\"><ul><li><a href=\"/Diaxeirisi/KlimakesForon\"><i class=\"fas fa-table\"></i> Κλίμακες Φόρων\r\n" +
        "                        </a></li></ul></div>\r\n" +
        "            <div class=\"col-sm-4\"><ul><li><a href=\"/Diaxeirisi/EkptoseisForon\"><i class=\"fas fa-table\"></i> Εκπτώσεις Φόρων\r\n" +
        "                        </a></li></ul></div></div></div></div>\r\n" +
        "\r\n";

    /// <summary>
    /// Hand-written render tree with constant sequence numbers. Because the output never changes
    /// shape, the diff on re-render finds the same two frames and has nothing to update.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The whole menu becomes one markup frame at sequence 0, so Blazor treats it as a single
        // opaque block rather than individual elements.
        builder.AddMarkupContent(0, MenuMarkup);
        // Opened with no attributes before the close call, so the child gets only its default
        // parameter values.
        builder.OpenComponent<DiaxeirisiPeriferiakonProsopikou>(1);
        // Must pair with the OpenComponent call above, or the builder's frame structure is left
        // unbalanced.
        builder.CloseComponent();
    }
}
