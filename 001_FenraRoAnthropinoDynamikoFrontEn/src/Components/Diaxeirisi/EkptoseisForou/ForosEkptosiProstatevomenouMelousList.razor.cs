/*
 * Fetches ForosEkptosiProstatevomenouMelousDto records through EkptoseisForouHttpService and
 * renders them as one table grouped by Etos. OnInitializedAsync runs LoadSubset, which replaces
 * Subset and rebuilds GroupedByEtos, the list BuildRenderTree walks once it is no longer null.
 * Each Etos block has a dark heading with its record count, then a fixed heading row, then
 * PlithosMelon beside PosoEkptosis for every record. OnStateInitHandler prepares a Telerik grid
 * state grouped by Etos.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

#nullable disable

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.EkptoseisForou;
[Layout(typeof(LayoutChooser))]
public class ForosEkptosiProstatevomenouMelousList : BaseList<ForosEkptosiProstatevomenouMelousDto>
{
    [Inject]
    public EkptoseisForouHttpService KlimakesForouHttpService { get; set; }

    public List<Pair<int, List<ForosEkptosiProstatevomenouMelousDto>>> GroupedByEtos { get; set; }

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
            builder.AddMarkupContent(12, "<tr><th>Πλήθος Μελών</th>\r\n                <th>Ποσό Έκπτωσης</th></tr>");

            foreach (var item in group.Value)
            {
                builder.OpenElement(13, "tr");
                builder.OpenElement(14, "td");
                builder.AddAttribute(15, "class", "text-right");
                // PlithosMelon is added as a plain value with no culture format, unlike the amount
                // in the next cell.
                builder.AddContent(16, item.PlithosMelon);
                builder.CloseElement();
                builder.AddMarkupContent(17, "\r\n                    ");
                builder.OpenElement(18, "td");
                builder.AddAttribute(19, "class", "text-right");
                // C2 under el-GR gives the euro sign and two decimals, e.g. 250 shows as 250,00 €.
                builder.AddContent(20, string.Format(culture, "{0:C2}", item.PosoEkptosis));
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
        // Requests up to 99999 rows, so all Etos groups come from one response rather than from
        // one page.
        SubsetRequest.Length = 99999;
        Subset = await KlimakesForouHttpService.GetSubsetForosEkptosiProstatevomenouMelous(SubsetRequest);

        // Records sharing an Etos end up in one Pair, e.g. Etos values 5, 7, 5 yield the 7 block
        // first, then the 5 block with two rows.
        GroupedByEtos = Subset.Data
            .GroupBy(d => d.Etos)
            .Select(x => new Pair<int, List<ForosEkptosiProstatevomenouMelousDto>>(x.Key, x.ToList()))
            .OrderByDescending(x => x.Key)
            .ToList();
    }

    /// <summary>
    /// Builds a fresh Telerik GridState whose only setting is a group on Etos, and hands it back
    /// through args so the grid starts out grouped.
    /// </summary>
    private void OnStateInitHandler(GridStateEventArgs<ForosEkptosiProstatevomenouMelousDto> args)
    {
        var newState = new GridState<ForosEkptosiProstatevomenouMelousDto>
        {
            GroupDescriptors = new List<GroupDescriptor>
            {
                new GroupDescriptor { Member = "Etos", MemberType = typeof(int) }
            },
        };

        args.GridState = newState;
    }
}
