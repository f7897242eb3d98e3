/*
 * Fetches disability discount records through EkptoseisForouHttpService and renders them as one
 * table grouped by Etos. LoadSubset, started from OnInitializedAsync, replaces Subset and rebuilds
 * GroupedByEtos, and BuildRenderTree draws nothing until that list is set. Each Etos block shows a
 * dark heading with the Etos value and record count, then a fixed heading row, then
 * PosostoAnapirias beside PosostoEkptosis for every record.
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
public class ForosEkptosiAnapiriasList : BaseList<ForosEkptosiAnapiriasDto>
{
    /// <summary>
    /// Injected before OnInitializedAsync runs, so LoadSubset can call it on the first load.
    /// </summary>
    [Inject]
    public EkptoseisForouHttpService KlimakesForouHttpService { get; set; }

    /// <summary>
    /// Built only in LoadSubset, where each Pair holds one Etos and the records that carry it.
    /// </summary>
    public List<Pair<int, List<ForosEkptosiAnapiriasDto>>> GroupedByEtos { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var culture = CultureInfo.GetCultureInfo("el-GR");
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
            builder.AddMarkupContent(12, "<tr><th>Ποσοστό Αναπηρίας</th>\r\n                <th>Ποσοστό Έκπτωσης</th></tr>");

            foreach (var item in group.Value)
            {
                builder.OpenElement(13, "tr");
                builder.OpenElement(14, "td");
                builder.AddAttribute(15, "class", "text-right");
                // Both percentage cells use the custom pattern under el-GR, so their digits show
                // two decimals with a comma as separator.
                builder.AddContent(16, string.Format(culture, "{0:0.00} %", item.PosostoAnapirias));
                builder.CloseElement();
                builder.AddMarkupContent(17, "\r\n                    ");
                builder.OpenElement(18, "td");
                builder.AddAttribute(19, "class", "text-right");
                builder.AddContent(20, string.Format(culture, "{0:0.00} %", item.PosostoEkptosis));
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Awaiting the load means GroupedByEtos is set before the render that follows initialization
    /// completes.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await LoadSubset();
    }

    public override async Task LoadSubset()
    {
        // A page length of 99999 pulls the whole result at once, and the grouping only sees what
        // this single response returns.
        SubsetRequest.Length = 99999;
        Subset = await KlimakesForouHttpService.GetSubsetForosEkptosiAnapirias(SubsetRequest);

        // Groups are sorted by Etos descending, so the highest Etos block is drawn first, while
        // rows inside a group keep the response order.
        GroupedByEtos = Subset.Data
            .GroupBy(d => d.Etos)
            .Select(x => new Pair<int, List<ForosEkptosiAnapiriasDto>>(x.Key, x.ToList()))
            .OrderByDescending(x => x.Key)
            .ToList();
    }
}
