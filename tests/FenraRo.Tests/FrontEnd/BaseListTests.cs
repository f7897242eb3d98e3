/*
 * Tests the paging and filtering of BaseList through ThingsList, a small subclass that loads pages
 * from ThingsHttpService and counts its loads. RenderList seeds 30 items, renders the list with
 * the given required filters and waits until loading ends. Each test then calls the list's
 * handlers inside InvokeAsync, so they run on the renderer's dispatcher. It checks SubsetRequest,
 * the grid data, the totals and the load count.
 */
using Xunit;
using Bunit;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.DataModel;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using Telerik.DataSource;

namespace FenraRo.Tests.FrontEnd;

public class BaseListTests
{
    /// <summary>
    /// LoadSubset fetches one page for SubsetRequest and counts its calls in Loads, so a test can
    /// tell whether a change reached the back end.
    /// </summary>
    public class ThingsList : BaseList<ThingDto>
    {
        [Inject] public ThingsHttpService Things { get; set; }
        public int Loads { get; private set; }

        public override async Task LoadSubset()
        {
            Loads++;
            Subset = await Things.GetFullSubset(SubsetRequest);
        }
    }

    private static async Task<IRenderedComponent<ThingsList>> RenderList(FrontEndContext ctx, params string[] requiredFilters)
    {
        await ctx.Seed(Enumerable.Range(1, 30).Select(i => $"item {i}").ToArray());
        var cut = ctx.Render<ThingsList>(p => p
            .Add(l => l.InitialTryGetStoredFiltersState, false)
            .Add(l => l.RequiredFilters, requiredFilters.ToList()));
        // Returns only after the first load has settled, so each test starts from a loaded list.
        cut.WaitForState(() => !cut.Instance.IsLoading, TimeSpan.FromSeconds(30));
        return cut;
    }

    [Fact]
    public async Task Pages_by_page_size_and_grid_page()
    {
        await using var ctx = new FrontEndContext();
        var cut = await RenderList(ctx);
        // The default page size of 10 on the 30 seeded items gives 10 rows and a total of 30.
        Assert.Equal(10, cut.Instance.GridObservableData.Count);
        Assert.Equal(30, cut.Instance.TotalItemsCount);

        await cut.InvokeAsync(() => cut.Instance.PageSizeChanged(25));
        Assert.Equal(25, cut.Instance.GridObservableData.Count);

        // Page 2 at size 25 starts at index (2 − 1) × 25 = 25, which leaves items 26 to 30: five
        // rows, while the total stays 30.
        var read = new GridReadEventArgs { Request = new DataSourceRequest { Page = 2, PageSize = 25 } };
        await cut.InvokeAsync(() => cut.Instance.ReadItems(read));
        Assert.Equal(25, cut.Instance.SubsetRequest.StartIndex);
        Assert.Equal(["item 26", "item 27", "item 28", "item 29", "item 30"], read.Data.Cast<ThingDto>().Select(t => t.Perigrafi));
        Assert.Equal(30, read.Total);
    }

    [Fact]
    public async Task A_filter_reloads_from_the_first_row_unless_its_parent_is_unset()
    {
        await using var ctx = new FrontEndContext();
        var cut = await RenderList(ctx);
        // Moves to page 3 first, at start index 20, so the filter below can be seen to reset the
        // start index.
        await cut.InvokeAsync(() => cut.Instance.ReadItems(new GridReadEventArgs { Request = new DataSourceRequest { Page = 3, PageSize = 10 } }));

        // The text 'item 2' matches item 2 and items 20 to 29, which is 11 of the 30.
        await cut.InvokeAsync(() => cut.Instance.OnFilterChanged(new PropertyFilter("Perigrafi", "item 2")));
        Assert.Equal(0, cut.Instance.SubsetRequest.StartIndex);
        Assert.Equal(11, cut.Instance.TotalItemsCount);

        var loads = cut.Instance.Loads;
        // This filter names Kategoria as its parent; no Kategoria filter is set, so the change
        // must not reload and Loads stays the same.
        await cut.InvokeAsync(() => cut.Instance.OnFilterChanged(new PropertyFilter("Kodikos", "Kategoria", "7")));
        Assert.Equal(loads, cut.Instance.Loads);
    }

    [Fact]
    public async Task A_missing_required_filter_empties_the_list_without_calling_the_back_end()
    {
        await using var ctx = new FrontEndContext();
        // With Perigrafi required and not set, the first render loads nothing and leaves the grid
        // empty.
        var cut = await RenderList(ctx, "Perigrafi");
        Assert.Equal(0, cut.Instance.Loads);
        Assert.Empty(cut.Instance.GridObservableData);

        await cut.InvokeAsync(() => cut.Instance.OnFilterChanged(new PropertyFilter("Perigrafi", "item 3")));
        Assert.Equal(1, cut.Instance.Loads);
        // The text 'item 3' matches item 3 and item 30: a total of 2, from exactly one load.
        Assert.Equal(2, cut.Instance.TotalItemsCount);
    }
}
