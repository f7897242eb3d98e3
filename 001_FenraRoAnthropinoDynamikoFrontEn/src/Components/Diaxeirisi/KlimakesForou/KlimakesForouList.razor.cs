/*
 * Fetches ForosKlimakaDto records through KlimakesForouHttpService when the component initializes,
 * groups them by Etos with the newest year first, and renders them as one bordered table under a
 * page title. OnInitializedAsync calls LoadSubset, which fills Subset and then GroupedByEtos.
 * BuildRenderTree always emits the PageTitle, but it adds the table only once GroupedByEtos is
 * set. The layout and formatting match the other list component, with PosoApo and PosoEos as el-GR
 * currency and Pososto as a two-decimal percentage.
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
public class KlimakesForouList : BaseList<ForosKlimakaDto>
{
    /// <summary>
    ///     The Service that manages http requests for this entity.
    /// </summary>
    [Inject]
    public KlimakesForouHttpService KlimakesForouHttpService { get; set; }

    /// <summary>
    /// List of ForosKlimaka grouped by Etos
    /// </summary>
    public List<Pair<int, List<ForosKlimakaDto>>> GroupedByEtos { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await LoadSubset();
    }

    /// <summary>
    ///     Loads the list of ForosKlimaka grouped by Etos
    /// </summary>
    public override async Task LoadSubset()
    {
        // Requests up to 99999 rows in one call, so a single returned page feeds the grouping;
        // rows beyond what this page returns never reach the table.
        SubsetRequest.Length = 99999;
        Subset = await KlimakesForouHttpService.GetSubsetForosKlimaka(SubsetRequest);

        // Records with Etos 2021, 2022, 2021 become [(2022, one row), (2021, two rows)], and each
        // group keeps the service's row order. When no records come back, the result is an empty
        // list and the table has no rows.
        GroupedByEtos = Subset.Data.GroupBy(d => d.Etos)
            .Select(x => new Pair<int, List<ForosKlimakaDto>>(x.Key, x.ToList()))
            .OrderByDescending(x => x.Key)
            .ToList();
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        #pragma warning disable BL0005

        // With el-GR, "C2" gives euro amounts with a comma for decimals, so 850 becomes "850,00
        // €". It also makes the "0.00" format below use a decimal comma.
        var cultureInfo = System.Globalization.CultureInfo.GetCultureInfo("el-GR");

        // PageTitle sets the browser document title. It sits outside the null check, so the title
        // appears even before the data arrives.
        __builder.OpenComponent<Microsoft.AspNetCore.Components.Web.PageTitle>(0);
        __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment) (__builder2 =>
        {
            __builder2.AddMarkupContent(2, "Κλίμακες Φόρου");
        }
        ));
        __builder.CloseComponent();

        // GroupedByEtos stays null until LoadSubset finishes, so the first render shows only the
        // title. Blazor renders again after the awaited OnInitializedAsync completes.
        if (GroupedByEtos != null)
        {
            // Sequence numbers are tied to positions in this code and are reused on every loop
            // pass. They must stay literal, increasing constants for Blazor's diffing to match
            // elements correctly.
            __builder.OpenElement(3, "table");
            __builder.AddAttribute(4, "class", "table table-bordered");

            foreach (var pair in GroupedByEtos)
            {
                __builder.OpenElement(5, "tr");
                __builder.AddAttribute(6, "class", "thead-dark");
                __builder.OpenElement(7, "th");
                __builder.AddAttribute(8, "colspan", "3");
                __builder.AddMarkupContent(9, "Έτος ");
                __builder.AddContent(10, pair.Key);
                __builder.AddMarkupContent(11, " (Πλήθος: ");
                __builder.AddContent(12, pair.Value.Count());
                __builder.AddContent(13, ")");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(14, "\r\n            ");
                // Column titles as fixed markup, repeated beneath each year's header row.
                __builder.AddMarkupContent(15, "<tr><th>Ποσό Από</th>\r\n                <th>Ποσό Έως</th>\r\n                <th>Ποσοστό</th></tr>");

                foreach (var klimaka in pair.Value)
                {
                    __builder.OpenElement(16, "tr");
                    __builder.OpenElement(17, "td");
                    __builder.AddAttribute(18, "class", "text-right");
                    __builder.AddContent(19, $"{klimaka.PosoApo.ToString("C2", cultureInfo)}");
                    __builder.CloseElement();
                    __builder.AddMarkupContent(20, "\r\n                    ");
                    __builder.OpenElement(21, "td");
                    __builder.AddAttribute(22, "class", "text-right");
                    __builder.AddContent(23, $"{klimaka.PosoEos.ToString("C2", cultureInfo)}");
                    __builder.CloseElement();
                    __builder.AddMarkupContent(24, "\r\n                    ");
                    __builder.OpenElement(25, "td");
                    __builder.AddAttribute(26, "class", "text-right");
                    // Pososto is shown with exactly two decimals plus " %", so 22 renders as
                    // "22,00 %" and 9.5 renders as "9,50 %".
                    __builder.AddContent(27, $"{klimaka.Pososto.ToString("0.00", cultureInfo)} %");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            }

            __builder.CloseElement();
        }

        #pragma warning restore BL0005
    }
}
