/*
 * Tests the generic CrudHttpService through ThingsHttpService. Each CRUD call reaches its
 * api/Things route and raises its toast. A subset request returns one page with its counts. An
 * error body that begins with a bracket is toasted unchanged. All tests use the running back end
 * except the last, where Failing answers every request with 400 and a fixed body.
 */
using System.Net;
using Xunit;
using FenraRo.Core.Models;

namespace FenraRo.Tests.FrontEnd;

public class CrudHttpServiceTests
{
    [Fact]
    public async Task Create_update_get_and_delete_reach_their_routes()
    {
        await using var ctx = new FrontEndContext();
        var things = ctx.Get<ThingsHttpService>();

        var created = await things.Create(new ThingDto { Perigrafi = "first" });
        created.Perigrafi = "changed";
        await things.Update(created);
        // Read after the update and before the delete, so it shows the stored change.
        var read = await things.GetById(created.Id);
        await things.Delete(created.Id);

        Assert.Equal("changed", read.Perigrafi);
        // GetById after the delete fails and returns null. It adds a fourth toast, with the error
        // title, after the three from create, update and delete.
        Assert.Null(await things.GetById(created.Id));
        Assert.Equal(["Δημιουργία", "Επεξεργασία", "Διαγραφή", "Σφάλμα"], ctx.Toaster.Toasts.Select(t => t.Title));
    }

    [Fact]
    public async Task Subset_request_returns_the_requested_page()
    {
        await using var ctx = new FrontEndContext();
        await ctx.Seed(Enumerable.Range(1, 12).Select(i => $"item {i}").ToArray());
        // The 5 passed and StartIndex 5 ask for at most five rows after the first five, so the
        // page opens at item 6.
        var request = new SubsetRequest(5) { StartIndex = 5 };

        var subset = await ctx.Get<ThingsHttpService>().GetFullSubset(request);

        Assert.Equal(12, subset.RecordsTotal);
        // No filter is set, so the filtered count equals the total of 12.
        Assert.Equal(12, subset.RecordsFiltered);
        Assert.Equal("item 6", subset.Data.First().Perigrafi);
        Assert.True(subset.Data.Count() <= 5);
    }

    [Fact]
    public async Task An_error_text_that_starts_with_a_bracket_is_shown_whole()
    {
        await using var ctx = new FrontEndContext(new Failing("[Μισθοδοσία 2024] Η εγγραφή δεν βρέθηκε"));

        Assert.Null(await ctx.Get<ThingsHttpService>().GetById(1));
        // The whole body, bracketed part included, must be the one and only toast message.
        Assert.Equal(["[Μισθοδοσία 2024] Η εγγραφή δεν βρέθηκε"], ctx.Toaster.Toasts.Select(t => t.Message));
    }

    private class Failing(string body) : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            => Task.FromResult(new HttpResponseMessage(HttpStatusCode.BadRequest) { Content = new StringContent(body), RequestMessage = request });
    }
}
