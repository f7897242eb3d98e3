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
