/*
 * Fetches tax reduction scale rows through the injected HTTP service, groups them by year and
 * renders them as one table built directly with RenderTreeBuilder. OnInitializedAsync runs
 * LoadSubset, which fills Subset and then GroupedByEtos; BuildRenderTree reads only GroupedByEtos,
 * so the table appears once that grouping is set. Each year gets a header row with its row count,
 * then a fixed column header row and one row per entry.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using Microsoft.AspNetCore.Components.Rendering;
using System.Globalization;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.EkptoseisForou;




[Microsoft.AspNetCore.Components.Layout(typeof(LayoutChooser))]
public class ForosKlimakaMeiosisEkptoseisList : BaseList<ForosKlimakaMeiosisEkptosisDto>
{
    [Inject] public EkptoseisForouHttpService? KlimakesForouHttpService { get; set; }
    /// <summary>
    /// One entry per distinct Etos value, newest year first; Key is the year and Value holds that
    /// year's rows in the order the service returned them. Null until LoadSubset finishes.
    /// </summary>
    public List<Pair<int, List<ForosKlimakaMeiosisEkptosisDto>>>? GroupedByEtos { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await LoadSubset();
    }

    public override async Task LoadSubset()
    {
        // Sets the page size to 99999 so one request returns up to that many rows; the grouping
        // below sees only this one page.
        SubsetRequest!.Length = 99999;
        Subset = await KlimakesForouHttpService!.GetSubsetForosKlimakaMeiosisEkptosis(SubsetRequest);
        // Groups by Etos and sorts the groups descending, e.g. rows for 2021, 2023, 2022 become
        // groups 2023, 2022, 2021; rows inside each group keep their original relative order.
        GroupedByEtos = (from d in Subset!.Data
                        group d by d.Etos into x
                        select new Pair<int, List<ForosKlimakaMeiosisEkptosisDto>>(x.Key, x.ToList())).OrderByDescending(x => x.Key).ToList(); ;
    }

    /// <summary>
    /// Sequence numbers are fixed per source position and repeat on every loop iteration, as the
    /// Blazor diff expects: they identify the code location, not the item, so two different
    /// positions must never share one number.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Under el-GR, C2 gives euro amounts with comma decimals and dot grouping, e.g. 1234.5
        // becomes 1.234,50 €.
        var gr = CultureInfo.GetCultureInfo("el-GR");
        if (GroupedByEtos is not null)
        {
            builder.OpenElement(0, "table");
            builder.AddAttribute(1, "class", "table table-bordered");
            foreach (var item in GroupedByEtos)
            {
                builder.OpenElement(2, "tr");
                builder.AddAttribute(3, "class", "thead-dark");
                builder.OpenElement(4, "th");
                builder.AddAttribute(5, "colspan", "6");
                builder.AddMarkupContent(6, "Έτος ");
                builder.AddContent(7, item.Key);
                builder.AddMarkupContent(8, " (Πλήθος: ");
                builder.AddContent(9, item.Value.Count());
                builder.AddContent(10, ")");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(11, "\n            ");
                builder.AddMarkupContent(12, "<tr><th>Ποσό Από</th>\n                <th>Ποσό Έως</th>\n                <th>Συνολικό Ποσό Μείωσης</th>\n                <th>Ποσό Μείωσης Κλίμακας</th>\n                <th>Ποσοστό Μείωσης</th>\n                <th>Έως Προστατευόμενα Μέλη</th></tr>");
                foreach (var row in item.Value)
                {
                    builder.OpenElement(13, "tr");
                    builder.OpenElement(14, "td");
                    builder.AddAttribute(15, "class", "text-right");
                    builder.AddContent(16, string.Format(gr, "{0:C2}", row.PosoApo));
                    builder.CloseElement();
                    builder.AddMarkupContent(17, "\n                    ");
                    builder.OpenElement(18, "td");
                    builder.AddAttribute(19, "class", "text-right");
                    builder.AddContent(20, string.Format(gr, "{0:C2}", row.PosoEos));
                    builder.CloseElement();
                    builder.AddMarkupContent(21, "\n                    ");
                    builder.OpenElement(22, "td");
                    builder.AddAttribute(23, "class", "text-right");
                    builder.AddContent(24, string.Format(gr, "{0:C2}", row.SinolikoPosoMeiosis));
                    builder.CloseElement();
                    builder.AddMarkupContent(25, "\n                    ");
                    builder.OpenElement(26, "td");
                    builder.AddAttribute(27, "class", "text-right");
                    builder.AddContent(28, string.Format(gr, "{0:C2}", row.PosoMeiosisKlimakas));
                    builder.CloseElement();
                    builder.AddMarkupContent(29, "\n                    ");
                    builder.OpenElement(30, "td");
                    builder.AddAttribute(31, "class", "text-right");
                    // The % in this custom format multiplies the value by 100, so a stored 0.05
                    // displays as 5,00 %.
                    builder.AddContent(32, string.Format(gr, "{0:0.00} %", row.PosostoMeiosis));
                    builder.CloseElement();
                    builder.AddMarkupContent(33, "\n                    ");
                    builder.OpenElement(34, "td");
                    builder.AddAttribute(35, "class", "text-right");
                    builder.AddContent(36, row.EosProstatevomenaMeli);
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
        }
    }
}
