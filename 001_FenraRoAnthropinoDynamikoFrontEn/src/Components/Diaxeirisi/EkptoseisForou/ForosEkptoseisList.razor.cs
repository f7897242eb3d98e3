/*
 * Fetches discount records through EkptoseisForouHttpService and renders them as one table split
 * into blocks by Etos. OnInitializedAsync runs LoadSubset, which stores the response in Subset and
 * builds GroupedByEtos, the only state BuildRenderTree reads. Each block has a dark heading row
 * with the Etos and its record count, then a fixed column-heading row, then one row per record
 * with Poso and Pososto.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

#nullable disable

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.EkptoseisForou;
[Layout(typeof(LayoutChooser))]
public class ForosEkptoseisList : BaseList<ForosEkptosiDto>
{
    [Inject]
    public EkptoseisForouHttpService KlimakesForouHttpService { get; set; }

    /// <summary>
    /// Each Etos paired with its records, highest Etos first; this stays null until LoadSubset
    /// finishes.
    /// </summary>
    public List<Pair<int, List<ForosEkptosiDto>>> GroupedByEtos { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var culture = CultureInfo.GetCultureInfo("el-GR");
        // Blazor renders once while OnInitializedAsync is still awaiting, so this guard keeps that
        // first pass from reading a null list.
        if (GroupedByEtos == null)
            return;

        builder.OpenElement(0, "table");
        builder.AddAttribute(1, "class", "table table-bordered");
        foreach (var group in GroupedByEtos)
        {
            builder.OpenElement(2, "tr");
            builder.AddAttribute(3, "class", "thead-dark");
            builder.OpenElement(4, "th");
            builder.AddAttribute(5, "colspan", "2");
            builder.AddMarkupContent(6, "Έτος ");
            builder.AddContent(7, group.Key);
            builder.AddMarkupContent(8, " (Πλήθος: ");
            builder.AddContent(9, group.Value.Count());
            builder.AddContent(10, ")");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n            ");
            builder.AddMarkupContent(12, "<tr><th>Ποσό</th>\r\n                <th>Ποσοστό</th></tr>");

            foreach (var item in group.Value)
            {
                builder.OpenElement(13, "tr");
                builder.OpenElement(14, "td");
                builder.AddAttribute(15, "class", "text-right");
                // C2 under el-GR gives two decimals, a comma decimal separator and the euro sign,
                // e.g. 1234.5 shows as 1.234,50 €.
                builder.AddContent(16, string.Format(culture, "{0:C2}", item.Poso));
                builder.CloseElement();
                builder.AddMarkupContent(17, "\r\n                    ");
                builder.OpenElement(18, "td");
                builder.AddAttribute(19, "class", "text-right");
                builder.AddContent(20, string.Format(culture, "{0:0.00} %", item.Pososto));
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        await LoadSubset();
    }

    public override async Task LoadSubset()
    {
        // Asks for up to 99999 rows in a single page, so the grouping below covers the whole
        // result instead of just one page of it.
        SubsetRequest.Length = 99999;
        Subset = await KlimakesForouHttpService.GetSubsetForosEkptosi(SubsetRequest);

        // GroupBy keeps the service's order within each group, e.g. Etos values 5, 7, 5 give a 7
        // block of one row, then a 5 block of two rows.
        GroupedByEtos = Subset.Data
            .GroupBy(d => d.Etos)
            .Select(x => new Pair<int, List<ForosEkptosiDto>>(x.Key, x.ToList()))
            .OrderByDescending(x => x.Key)
            .ToList();
    }
}
