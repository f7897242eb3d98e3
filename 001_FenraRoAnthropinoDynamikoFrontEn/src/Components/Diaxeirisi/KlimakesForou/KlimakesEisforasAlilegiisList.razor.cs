/*
 * Fetches EisforaAllilengyisKlimakaDto records through KlimakesForouHttpService when the component
 * initializes, groups them by Etos with the newest year first, and renders them as one bordered
 * table. OnInitializedAsync calls LoadSubset, which fills Subset and then GroupedByEtos.
 * BuildRenderTree reads only GroupedByEtos and draws nothing while it is null, so the render
 * before the request completes is empty. Each year gets a header row with its row count, then a
 * column-title row, then one row per record.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.KlimakesForou;

[Layout(typeof(LayoutChooser))]
public class KlimakesEisforasAlilegiisList : BaseList<EisforaAllilengyisKlimakaDto>
{
    /// <summary>
    ///     The Service that manages http requests for this entity.
    /// </summary>
    [Inject]
    public KlimakesForouHttpService KlimakesForouHttpService { get; set; }

    /// <summary>
    ///     List of EisforaAllilengyisKlimaka grouped by Etos
    /// </summary>
    public List<Pair<int, List<EisforaAllilengyisKlimakaDto>>> GroupedByEtos { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await LoadSubset();
    }

    /// <summary>
    ///     Loads the list of EisforaAllilengyisKlimaka grouped by Etos
    /// </summary>
    public override async Task LoadSubset()
    {
        // Asks for up to 99999 rows in one request, so the grouping below works on a single large
        // page; it only sees the rows this page returns.
        SubsetRequest.Length = 99999;
        Subset = await KlimakesForouHttpService.GetSubsetEisforaAllilengyisKlimaka(SubsetRequest);

        // Records with Etos 2022, 2023, 2023 become [(2023, two rows), (2022, one row)]; rows
        // inside a group keep the order the service returned them in. An empty result gives an
        // empty list, which renders a table with no rows.
        GroupedByEtos = Subset.Data.GroupBy(d => d.Etos)
            .Select(x => new Pair<int, List<EisforaAllilengyisKlimakaDto>>(x.Key, x.ToList()))
            .OrderByDescending(x => x.Key)
            .ToList();
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        #pragma warning disable BL0005

        // With el-GR, "C2" gives euro amounts with a dot for thousands and a comma for decimals,
        // e.g. 1234.5 becomes "1.234,50 €".
        var cultureInfo = System.Globalization.CultureInfo.GetCultureInfo("el-GR");

        // GroupedByEtos is still null on the first render. Blazor renders again once the awaited
        // OnInitializedAsync completes.
        if (GroupedByEtos != null)
        {
            // Sequence numbers belong to code positions, not to data rows, so both loops reuse the
            // same numbers on every pass. Keep them as literal constants that increase through the
            // code, or Blazor's diffing can mismatch elements.
            __builder.OpenElement(0, "table");
            __builder.AddAttribute(1, "class", "table table-bordered");

            foreach (var pair in GroupedByEtos)
            {
                __builder.OpenElement(2, "tr");
                __builder.AddAttribute(3, "class", "thead-dark");
                __builder.OpenElement(4, "th");
                __builder.AddAttribute(5, "colspan", "3");
                __builder.AddMarkupContent(6, "Έτος ");
                __builder.AddContent(7, pair.Key);
                __builder.AddMarkupContent(8, " (Πλήθος: ");
                __builder.AddContent(9, pair.Value.Count());
                __builder.AddContent(10, ")");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(11, "\r\n            ");
                // A fixed markup row that repeats under every year header.
                __builder.AddMarkupContent(12, "<tr><th>Ποσό Από</th>\r\n                <th>Ποσό Έως</th>\r\n                <th>Ποσοστό</th></tr>");

                foreach (var klimaka in pair.Value)
                {
                    __builder.OpenElement(13, "tr");
                    __builder.OpenElement(14, "td");
                    __builder.AddAttribute(15, "class", "text-right");
                    __builder.AddContent(16, $"{klimaka.PosoApo.ToString("C2", cultureInfo)}");
                    __builder.CloseElement();
                    __builder.AddMarkupContent(17, "\r\n                    ");
                    __builder.OpenElement(18, "td");
                    __builder.AddAttribute(19, "class", "text-right");
                    __builder.AddContent(20, $"{klimaka.PosoEos.ToString("C2", cultureInfo)}");
                    __builder.CloseElement();
                    __builder.AddMarkupContent(21, "\r\n                    ");
                    __builder.OpenElement(22, "td");
                    __builder.AddAttribute(23, "class", "text-right");
                    // Pososto is printed as stored, with two decimals and a trailing percent sign.
                    // For example, 15 shows as "15,00 %".
                    __builder.AddContent(24, $"{klimaka.Pososto.ToString("0.00", cultureInfo)} %");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            }

            __builder.CloseElement();
        }

        #pragma warning restore BL0005
    }
}
