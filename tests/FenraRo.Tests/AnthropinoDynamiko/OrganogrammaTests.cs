using FenraRo.AnthropinoDynamiko.DataCollections;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Xunit;

namespace FenraRo.Tests.AnthropinoDynamiko;

public class OrganogrammaFiltersTests
{
    [Fact]
    public void Filters_are_empty_until_something_is_selected()
    {
        Assert.True(new OrganogrammaFiltersDto { MeYpagomenesMonades = true, ImerominiaOrganogrammatos = DateTime.Today }.IsEmpty);
        Assert.False(new OrganogrammaFiltersDto { MonadesIds = new() { 3 } }.IsEmpty);
        Assert.False(new OrganogrammaFiltersDto { Eponimo = "Παπαδόπουλος" }.IsEmpty);
        Assert.False(new OrganogrammaFiltersDto { ErgazomenoiIds = new() { 7 } }.IsEmpty);
    }

    [Fact]
    public void Report_request_carries_the_chart_selection_as_subset_filters()
    {
        var request = new ErgazomenosFormRequest(new OrganogrammaFiltersDto
        {
            MonadesIds = new() { 3, 4, 3 },
            MeYpagomenesMonades = true,
            ErgazomenoiIds = new() { 7 },
        });

        var filters = request.GetAsSubsetRequest(20).Filters.ToDictionary(f => f.PropertyName, f => f.Filter);

        Assert.Equal("{3,4}", filters["MonadesIds"]);
        Assert.Equal("{7}", filters["ErgazomenoiIds"]);
        Assert.Equal("True", filters["MeYpagomenesMonades"]);
    }
}

public class TopothetiseisTests
{
    [Theory]
    [InlineData("2024-01-01", null, "2024-06-01", "2024-12-31", false, true)]   // open-ended placement overlaps a later one
    [InlineData("2024-01-01", "2024-05-31", "2024-06-01", null, false, false)] // one follows the other
    [InlineData("2024-01-01", "2024-06-01", "2024-06-01", null, false, true)]  // same day counts as overlap
    [InlineData("2024-01-01", null, "2024-06-01", null, true, false)]          // excluded from scoring
    public void Placements_counting_for_scoring_must_not_overlap(string apo1, string eos1, string apo2, string eos2, bool secondExcluded, bool warns)
    {
        var topothetiseis = new[]
        {
            new TopothetisiDto { Thesi = "Α", Apo = DateTime.Parse(apo1), Eos = eos1 == null ? null : DateTime.Parse(eos1) },
            new TopothetisiDto { Thesi = "Β", Apo = DateTime.Parse(apo2), Eos = eos2 == null ? null : DateTime.Parse(eos2), EksairitaiApoMoriodotiseis = secondExcluded },
        };

        Assert.Equal(warns, topothetiseis.ValidateEpikalyptomemenesTopothetiseisGiaMoriodotisi() != null);
    }
}

public class OrganogrammaTreeTests
{
    private static MonadaMeErgazomenousDto Monada(int id, int organogrammaId, params int[] ergazomenoi) => new()
    {
        Id = id,
        OrganogrammaId = organogrammaId,
        Ergazomenoi = ergazomenoi.Select(e => new ErgazomenosMeThesiBaseDto { Id = e, ThesiId = id * 10, MonadaId = id }).ToList(),
    };

    [Fact]
    public void Employees_of_units_with_or_without_the_units_below()
    {
        // root (no unit) -> chart 1: 1 -> 2 -> 3 ; chart 2: 4
        var tree = new NTree<MonadaMeErgazomenousDto>(null);
        var m1 = tree.AddChild(Monada(1, 1, 100));
        var m2 = m1.AddChild(Monada(2, 1, 200, 201));
        m2.AddChild(Monada(3, 1, 300));
        tree.AddChild(Monada(4, 2, 400));

        var selected = OrganogrammaExtensions.FindMonadesInTree(tree, new[] { 2, 3 });
        Assert.Equal(new[] { 200, 201 }, OrganogrammaExtensions.GetAllErgazomenousFromMonades(selected, false).Where(e => e.MonadaId == 2).Select(e => e.Id));
        Assert.Equal(new[] { 200, 201, 300 }, OrganogrammaExtensions.GetAllErgazomenousFromMonades(selected, true).Select(e => e.Id).OrderBy(i => i));

        Assert.Equal(new[] { 100 }, OrganogrammaExtensions.GetAllErgazomenousInOrganogrammaTree(tree, 1, false).Select(e => e.Id));
        Assert.Equal(new[] { 100, 200, 201, 300 }, OrganogrammaExtensions.GetAllErgazomenousInOrganogrammaTree(tree, 1, true).Select(e => e.Id).OrderBy(i => i));
    }
}
