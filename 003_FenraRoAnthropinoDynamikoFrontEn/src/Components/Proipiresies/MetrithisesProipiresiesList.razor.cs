/*
 * Renders, through a hand-written render tree, a Bootstrap table of the service records in
 * ProypiresiesStateService.MetrithisesProipiresiesList, or a warning line when that list is null
 * or empty. Each record becomes one row with icons for two enum fields, descriptions looked up by
 * id, three dates, a years/months/days split, check or cross marks for boolean flags, and edit and
 * delete buttons. The buttons call back into the same state service, which is the only data source
 * here. Four totals rows follow the records. Record rows and totals appear only when
 * ProipiresiesSubset is non-null; otherwise the header sits over an empty body.
 */
using System.Linq;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Proipiresies;

[Layout(typeof(LayoutChooser))]
public class MetrithisesProipiresiesList : ComponentBase
{
    /// <summary>
    /// Must be set before the first render, because BuildRenderTree reads it with no null check.
    /// </summary>
    [Parameter] public ProypiresiesStateService ProypiresiesStateService { get; set; }

    public void OpenModal()
    {

    }

    /// <summary>
    /// The MarkupString cast makes AddContent emit the icon as HTML rather than escaped text: true
    /// gives a check icon and false a cross icon.
    /// </summary>
    private static MarkupString Endeixi(bool timi) =>
        (MarkupString)(timi ? "<i class='fas fa-check'></i>" : "<i class='fas fa-times'></i>");

    /// <summary>
    /// Each call site has a fixed sequence number so the renderer's diff can match frames between
    /// renders. Inside the loops the same numbers repeat for every row, which is the expected
    /// pattern. Reusing one number at two different call sites would break that matching.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var metrithises = ProypiresiesStateService.MetrithisesProipiresiesList;
        // Null and empty lists are handled the same way: one centred warning is rendered and the
        // method returns before any table is opened.
        if (metrithises == null || !metrithises.Any())
        {
            builder.AddMarkupContent(0, "<small class=\"text-warning my-2 w-100 d-flex align-items-center justify-content-center\"><i class=\"fas fa-exclamation-circle\"></i> Δεν υπάρχει Προϋπηρεσία\r\n    </small>");
            return;
        }

        builder.OpenElement(1, "table");
        builder.AddAttribute(2, "class", "table table-bordered border-0");

        builder.OpenElement(3, "thead");
        builder.OpenElement(4, "tr");
        // There are twelve plain header cells here, then the built header cell and two more,
        // fifteen columns in all. That matches the fifteen td elements in each record row and the
        // 6+1+3+5 cells of each totals row, so a column added here must also be added in both
        // places.
        builder.AddMarkupContent(5,
            "<th scope=\"col\">Σ.Ε.</th>\r\n" +
            "<th scope=\"col\">Π.Π.</th>\r\n" +
            "<th scope=\"col\">Περιγραφή</th>\r\n" +
            "<th scope=\"col\">Αιτιολογία</th>\r\n" +
            "<th scope=\"col\">Ημ/νία Ισχύος Από</th>\r\n" +
            "<th scope=\"col\">Ημ/νία Από</th>\r\n" +
            "<th scope=\"col\">Ημ/νία Έως</th>\r\n" +
            "<th scope=\"col\">Έτη</th>\r\n" +
            "<th scope=\"col\">Μήνες</th>\r\n" +
            "<th scope=\"col\">Μέρες</th>\r\n" +
            "<th scope=\"col\">Υπολογισμός Προσωπικού</th>\r\n" +
            "<th scope=\"col\">Πραγματικά</th>\r\n");
        // This header is built as an element rather than markup because it has to contain a
        // TelerikTooltip component. The tooltip finds its target through the #anthygieinaToolTip
        // id selector and opens on click.
        builder.OpenElement(6, "th");
        builder.AddAttribute(7, "scope", "col");
        builder.AddMarkupContent(8, "\r\n    Ανθυγιεινά\r\n    <span id=\"anthygieinaToolTip\" class=\"ml-1\"><i id=\"anthygieinaToolTip\" class=\"far fa-question-circle\"></i></span>\r\n    ");
        builder.OpenComponent<TelerikTooltip>(9);
        builder.AddAttribute(10, "TargetSelector", "#anthygieinaToolTip");
        builder.AddAttribute(11, "ShowOn", TooltipShowEvent.Click);
        builder.AddAttribute(12, "Width", "300px");
        builder.AddAttribute(13, "Position", TooltipPosition.Bottom);
        // The template ignores its context parameter and always shows the same fixed paragraph.
        builder.AddAttribute(14, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltip =>
            tooltip.AddMarkupContent(15, "<p>Χρησιμοποιείται στον Υπλ/μό Ορίων Κανονικής Αδείας</p>")));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(16,
            "\r\n<th scope=\"col\">Μοριοδοτούμενη Θέση Ευθύνης</th>\r\n" +
            "<th scope=\"col\">Ενέργειες</th>");
        // Closes the tr and then the thead opened above.
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(17, "tbody");
        // Only the null check uses ProipiresiesSubset; the rows themselves come from metrithises.
        // When the subset is null, both the record rows and the totals rows are skipped.
        if (ProypiresiesStateService.ProipiresiesSubset != null)
        {
            foreach (var proipiresia in metrithises)
            {
                builder.OpenElement(18, "tr");

                builder.OpenElement(19, "td");
                builder.AddAttribute(20, "class", "text-center");
                // The switch has no default, so any other value leaves the cell empty.
                switch (proipiresia.EidosApascholisis)
                {
                    case EidosApascholisis.Pliris:
                        builder.AddMarkupContent(21, "<i class=\"fas fa-circle\"></i>");
                        break;
                    case EidosApascholisis.Merikis:
                        builder.AddMarkupContent(22, "<i class=\"fas fa-dot-circle\"></i>");
                        break;
                    case EidosApascholisis.EkPeritropis:
                        builder.AddMarkupContent(23, "<i class=\"far fa-circle\"></i>");
                        break;
                }
                builder.CloseElement();

                builder.OpenElement(24, "td");
                builder.AddAttribute(25, "class", "text-center");
                // Casting to int? lets the switch match the raw values 1 to 3. A null value or any
                // other number leaves the cell empty.
                switch ((int?)proipiresia.ProelefsiProypiresias)
                {
                    case 1:
                        builder.AddMarkupContent(26, "<i class=\"fas fa-adjust text-success\"></i>");
                        break;
                    case 2:
                        builder.AddMarkupContent(27, "<i class=\"fas fa-adjust text-info\"></i>");
                        break;
                    case 3:
                        builder.AddMarkupContent(28, "<i class=\"fas fa-adjust text-warning\"></i>");
                        break;
                }
                builder.CloseElement();

                builder.OpenElement(29, "td");
                builder.AddContent(30, proipiresia.Perigrafi);
                builder.CloseElement();

                builder.OpenElement(31, "td");
                // The description is looked up by id in AitiologiesProipiresiasList. If nothing
                // matches, FirstOrDefault returns null and the cell stays empty, the same result
                // as a missing id.
                builder.AddContent(32, proipiresia.AitiologiaProypiresiasId.HasValue
                    ? ProypiresiesStateService.AitiologiesProipiresiasList
                        .Where(x => x.Id == proipiresia.AitiologiaProypiresiasId)
                        .Select(x => x.Perigrafi)
                        .FirstOrDefault()
                    : "");
                builder.CloseElement();

                builder.OpenElement(33, "td");
                // ToShortDateString uses the current culture, so the date format follows the
                // thread culture.
                builder.AddContent(34, proipiresia.IschysApo.HasValue ? proipiresia.IschysApo.Value.ToShortDateString() : "");
                builder.CloseElement();

                builder.OpenElement(35, "td");
                builder.AddContent(36, proipiresia.Apo.HasValue ? proipiresia.Apo.Value.ToShortDateString() : "");
                builder.CloseElement();

                builder.OpenElement(37, "td");
                builder.AddContent(38, proipiresia.Eos.HasValue ? proipiresia.Eos.Value.ToShortDateString() : "");
                builder.CloseElement();

                builder.OpenElement(39, "td");
                // SynoloImeron is split into a years part using the record's own ImeresErgasias.
                // The months and days columns below each call their own helper with the same two
                // arguments.
                builder.AddContent(40, DiastimaMisthologiouExtensions.TmimaEti(proipiresia.SynoloImeron, proipiresia.ImeresErgasias));
                builder.CloseElement();

                builder.OpenElement(41, "td");
                builder.AddContent(42, DiastimaMisthologiouExtensions.TmimaMines(proipiresia.SynoloImeron, proipiresia.ImeresErgasias));
                builder.CloseElement();

                builder.OpenElement(43, "td");
                builder.AddContent(44, DiastimaMisthologiouExtensions.TmimaImeres(proipiresia.SynoloImeron, proipiresia.ImeresErgasias));
                builder.CloseElement();

                // This cell stacks three labelled flags, Klimakia, Vathmoi and Varea, separated by
                // line breaks.
                builder.OpenElement(45, "td");
                builder.AddAttribute(46, "class", "text-center");
                builder.AddMarkupContent(47, "<span>Κλιμάκια</span>\r\n");
                builder.AddContent(48, Endeixi(proipiresia.Klimakia));
                builder.AddMarkupContent(49, "\r\n<br>\r\n<span>Βαθμοί</span>\r\n");
                builder.AddContent(50, Endeixi(proipiresia.Vathmoi));
                builder.AddMarkupContent(51, "\r\n<br>\r\n<span>Βαρέα</span>\r\n");
                builder.AddContent(52, Endeixi(proipiresia.Varea));
                builder.CloseElement();

                builder.OpenElement(53, "td");
                builder.AddAttribute(54, "class", "text-center");
                builder.AddContent(55, Endeixi(proipiresia.Pragmatika));
                builder.CloseElement();

                builder.OpenElement(56, "td");
                builder.AddAttribute(57, "class", "text-center");
                builder.AddContent(58, Endeixi(proipiresia.AnthygieinaKanonikis));
                builder.CloseElement();

                builder.OpenElement(59, "td");
                builder.AddAttribute(60, "class", "text-center");
                // Uses the same lookup pattern, this time against EidiMonadas; an id with no match
                // renders an empty cell.
                builder.AddContent(61, proipiresia.MoriodotoumeniThesiEfthinisId.HasValue
                    ? ProypiresiesStateService.EidiMonadas
                        .Where(x => x.Id == proipiresia.MoriodotoumeniThesiEfthinisId)
                        .Select(x => x.Perigrafi)
                        .FirstOrDefault()
                    : "");
                builder.CloseElement();

                builder.OpenElement(62, "td");
                builder.OpenElement(63, "button");
                builder.AddAttribute(64, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
                builder.AddAttribute(65, "type", "button");
                // The lambda captures the foreach variable, which is a new variable on each
                // iteration, so each button opens the modal for its own record together with that
                // record's EidosProypiresias.
                builder.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => ProypiresiesStateService.OpenModal(proipiresia, proipiresia.EidosProypiresias)));
                builder.AddMarkupContent(67, "<i class=\"far fa-edit\"></i>");
                builder.CloseElement();
                builder.OpenElement(68, "button");
                builder.AddAttribute(69, "class", "my-0 btn btn-sm btn-outline-danger");
                // The click only assigns IdToDelete on the state service; this component removes
                // nothing itself.
                builder.AddAttribute(70, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => ProypiresiesStateService.IdToDelete = proipiresia.Id));
                builder.AddMarkupContent(71, "<i class=\"fas fa-trash-alt\"></i>");
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
            }

            // SynolaProipiresion is read without a null check. The totals are split using
            // ImeresErgasiasMeVasiToEidosSymvasis rather than any single record's ImeresErgasias.
            var synola = ProypiresiesStateService.SynolaProipiresion.SynolaProipiresias;
            var imeresErgasias = ProypiresiesStateService.ImeresErgasiasMeVasiToEidosSymvasis;
            // Each tuple pairs a row title with one total, and the totals rows follow the order of
            // this array.
            var grammesSynolon = new[]
            {
                (Titlos: "Σύνολα Μισθολογίου", Synolo: synola.SynolaKlimakiou),
                (Titlos: "Σύνολα Βαθμολογίου", Synolo: synola.SynolaVathmologiou),
                (Titlos: "Σύνολα Βαρέων", Synolo: synola.SynolaVareon),
                (Titlos: "Σύνολα Πραγματικής", Synolo: synola.SynolaPragmatikis)
            };

            foreach (var grammi in grammesSynolon)
            {
                builder.OpenElement(72, "tr");
                // The colspan-6 blank cell covers the columns up to Ημ/νία Από, so the title falls
                // under Ημ/νία Έως and the three figures under Έτη, Μήνες and Μέρες. The trailing
                // colspan-5 cell fills the last five columns.
                builder.AddMarkupContent(73, "<td class=\"border-0\" colspan=\"6\"></td>\r\n");
                builder.OpenElement(74, "td");
                builder.OpenElement(75, "b");
                builder.AddContent(76, grammi.Titlos);
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(77, "td");
                builder.OpenElement(78, "b");
                builder.AddContent(79, DiastimaMisthologiouExtensions.TmimaEti(grammi.Synolo, imeresErgasias));
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(80, "td");
                builder.OpenElement(81, "b");
                builder.AddContent(82, DiastimaMisthologiouExtensions.TmimaMines(grammi.Synolo, imeresErgasias));
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(83, "td");
                builder.OpenElement(84, "b");
                builder.AddContent(85, DiastimaMisthologiouExtensions.TmimaImeres(grammi.Synolo, imeresErgasias));
                builder.CloseElement();
                builder.CloseElement();

                builder.AddMarkupContent(86, "\r\n<td class=\"border-0\" colspan=\"5\"></td>");
                builder.CloseElement();
            }
        }
        // Closes the tbody, which is emitted even when it has no rows.
        builder.CloseElement();

        // Closes the table element opened after the empty-list check.
        builder.CloseElement();
    }
}
