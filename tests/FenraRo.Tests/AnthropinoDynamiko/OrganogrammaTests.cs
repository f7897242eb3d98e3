/*
 * Checks that ErgazomenosFormRequest turns an OrganogrammaFiltersDto into subset filters keyed by
 * property name. Id lists print in braces with repeats removed, and the bool prints as True.
 */
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Xunit;

namespace FenraRo.Tests.AnthropinoDynamiko;

public class OrganogrammaFiltersTests
{
    [Fact]
    public void Report_request_carries_the_chart_selection_as_subset_filters()
    {
        var request = new ErgazomenosFormRequest(new OrganogrammaFiltersDto
        {
            MonadesIds = new() { 3, 4, 3 },
            MeYpagomenesMonades = true,
            ErgazomenoiIds = new() { 7 },
        });

        // ToDictionary throws on a repeated PropertyName, so this line also checks that each
        // filter appears only once.
        var filters = request.GetAsSubsetRequest(20).Filters.ToDictionary(f => f.PropertyName, f => f.Filter);

        // MonadesIds {3,4,3} comes out as {3,4}, so the repeated 3 is dropped.
        Assert.Equal("{3,4}", filters["MonadesIds"]);
        Assert.Equal("{7}", filters["ErgazomenoiIds"]);
        Assert.Equal("True", filters["MeYpagomenesMonades"]);
    }
}
