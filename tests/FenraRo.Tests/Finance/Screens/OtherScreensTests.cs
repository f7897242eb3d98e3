/*
 * Drives the finance app end to end through FinanceContext. Each test starts a fresh context and
 * seeds records, either with Store or by posting JSON straight to a back-end route. It then opens
 * a route with OpenFromHome or RenderApp. Loads finish after render, so each test polls the markup
 * or the NavigationManager's address with WaitForAssertion or Eventually. The context is disposed
 * by await using, so no test sees another's records, and BackEndClient reads back what a screen
 * saved.
 */
using Bunit;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace FenraRo.Tests.Finance.Screens;

/// <summary>
/// The users, collection-measure statement, help, version and sign-in screens of the finance app.
/// </summary>
public class OtherScreensTests
{
    [Fact]
    public async Task Users_list_shows_the_stored_users()
    {
        await using var ctx = await FinanceContext.Start();
        // Seeds one user row; its email shows up in the list only once the list has loaded from
        // the back end.
        await ctx.Store("Users", new { Onoma = "Ελένη", Eponymo = "Κωστοπούλου", Email = "ekost@dimos.gr" });

        var app = ctx.OpenFromHome("/diaxeirisi/xristes");

        // The list fills after an asynchronous back-end call, so the check is retried for up to 30
        // seconds; a single assert right after render would see it empty.
        app.WaitForAssertion(() => Assert.Contains("ekost@dimos.gr", app.Markup), TimeSpan.FromSeconds(30));
    }

    [Fact]
    public async Task Statement_of_collection_measures_opens_with_its_debtors()
    {
        await using var ctx = await FinanceContext.Start();
        // Stored as the create page sends it, one measure for each debtor of the lists chosen.
        (await ctx.BackEndClient.PostAsync("api/katastasimetroneispraxhs/Create", new StringContent(JObject.FromObject(new
        {
            AA = 14, Aitiologia = "Κατασχέσεις Μαρτίου", HmeromhniaEkdoshs = new DateTime(2026, 3, 10),
            MetraEispraxhs = new[] { new { OfeilethsId = 6, OfeilethsEponymia = "Οικοδομική Θεσσαλίας", OfeilethsAFM = "800123456", SynolikoYpoloipo = 310.5m },
                                     new { OfeilethsId = 7, OfeilethsEponymia = "Καφενείο Η Πλατεία", OfeilethsAFM = "099999999", SynolikoYpoloipo = 45m } }
        }).ToString(), System.Text.Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();

        // Id 1 is the first record stored in this fresh context's back end, which is the statement
        // just posted.
        var app = ctx.OpenFromHome("/esoda/katastasimetroneispraxhs/1");

        // Debtors are looked for in the table body only, and the reason is looked for in the whole
        // markup.
        app.WaitForAssertion(() => Assert.Contains("Καφενείο Η Πλατεία", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
        Assert.Contains("800123456", app.Find("tbody").TextContent);
        Assert.Contains("Κατασχέσεις Μαρτίου", app.Markup);
    }

    [Fact]
    public async Task Statement_of_collection_measures_is_created_from_a_stored_list()
    {
        await using var ctx = await FinanceContext.Start();
        // Two lists are stored so the selection can be checked: only the debtor of the ticked list
        // may reach the statement.
        var list = await ctx.Store("xrimatikoiKatalogoi", new { PerigrafiKatalogou = "Τέλη κοιμητηρίου 2026", Etos = "2026" });
        var other = await ctx.Store("xrimatikoiKatalogoi", new { PerigrafiKatalogou = "Τέλη ύδρευσης 2025", Etos = "2025" });
        await ctx.Store("XrimatikoiKatalogoiEggrafes", new { XrimatikosKatalogosId = list["Id"], OfeilethsEponymia = "Οικοδομική Θεσσαλίας", OfeilethsAfm = "800123456", SinolikoPoso = 310.5m });
        await ctx.Store("XrimatikoiKatalogoiEggrafes", new { XrimatikosKatalogosId = other["Id"], OfeilethsEponymia = "Καφενείο Η Πλατεία", OfeilethsAfm = "099999999", SinolikoPoso = 45m });

        // The last segment of the create route is the id of the kind of measure, as the link
        // checked in the next test shows for kind 4.
        var app = ctx.OpenFromHome("/esoda/katastasimetroneispraxhs/create/4");
        await app.Act(() => app.Find("button[title='Προσθήκη Οφειλετών']"), e => e.Click());
        // In the dialog each stored list is a row with its own checkbox; only the row of the first
        // list is ticked.
        await app.Act(() => app.FindAll(".k-window tbody tr").First(r => r.TextContent.Contains("Τέλη κοιμητηρίου 2026")).QuerySelector("input[type=checkbox]"), e => e.Change(true));
        await app.Act(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Εισαγωγή Επιλεγμένων ΧΚ")), e => e.Click());
        app.WaitForAssertion(() => Assert.Contains("Οικοδομική Θεσσαλίας", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
        // The debtor of the unticked list must not appear anywhere on the page.
        Assert.DoesNotContain("Καφενείο Η Πλατεία", app.Markup);
        await app.Act(() => app.Find("input[name=Aitiologia]"), e => e.Change("Κατασχέσεις Δεκεμβρίου"));
        await app.InvokeAsync(() => app.Find("button[title=Δημιουργία]").Click());

        // The save is confirmed from the back end's side: the stored list is polled until it holds
        // the reason typed above.
        var stored = await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync("api/katastasimetroneispraxhs"), s => s.Contains("Κατασχέσεις Δεκεμβρίου"));
        // Single at both levels also proves that exactly one statement, with exactly one measure,
        // was stored from the one ticked list.
        Assert.Equal("800123456", (string)JArray.Parse(stored).Single()["MetraEispraxhs"].Single()["OfeilethsAFM"]);
        var navigation = ctx.Services.GetRequiredService<NavigationManager>();
        // After saving, the page must move to the new statement's own address, built from the id
        // the back end gave it.
        app.WaitForAssertion(() => Assert.EndsWith($"/esoda/katastasimetroneispraxhs/{JArray.Parse(stored).Single()["Id"]}", navigation.Uri), TimeSpan.FromSeconds(30));
    }

    [Fact]
    public async Task New_statement_opens_with_the_stored_kinds_of_measures()
    {
        await using var ctx = await FinanceContext.Start();
        // The back end's table of kinds, stored in its order: Ids 1 to 4.
        foreach (var kind in new[] { "Δέσμευση Φορολογικής Ενημερότητας", "Κατάσχεση κινητών", "Κατάσχεση ακινήτων", "Κατάσχεση εις χείρας τρίτου" })
            await ctx.Store("EidosMetrouEispraxhs", new { Perigrafi = kind });
        // A statement stored as the create page of the fourth kind sends it: the kind by its id only.
        (await ctx.BackEndClient.PostAsync("api/katastasimetroneispraxhs/Create", new StringContent(JObject.FromObject(new
        {
            AA = 14, Aitiologia = "Κατασχέσεις Μαρτίου", HmeromhniaEkdoshs = new DateTime(2026, 3, 10), EidosID = 4
        }).ToString(), System.Text.Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();

        var app = ctx.OpenFromHome("/esoda/katastasimetroneispraxhs");
        // The statement was posted with EidosID alone, so the kind's name shown here must come
        // from the stored kinds.
        app.WaitForAssertion(() => Assert.Contains("Κατάσχεση εις χείρας τρίτου", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
        await app.Act(() => app.FindAll("button").First(b => b.TextContent.Contains("Νέο")), e => e.Click());

        // The dialog opened by the new button lists the stored kinds.
        app.WaitForAssertion(() => Assert.Contains("Κατάσχεση κινητών", app.Find(".k-window").TextContent), TimeSpan.FromSeconds(30));
        // Each kind links to the create route with its own id, so the fourth kind stored links to
        // create/4.
        Assert.Contains("Κατάσχεση εις χείρας τρίτου", app.Find(".k-window a[href='/esoda/katastasimetroneispraxhs/create/4']").TextContent);
    }

    [Theory]
    [InlineData("/help", "Εκδόσεις")]
    [InlineData("/diaxeirisi/versionupdater", "Ενημέρωση εφαρμογής")]
    public async Task Page_renders_its_content(string route, string text)
    {
        await using var ctx = await FinanceContext.Start();

        var app = ctx.OpenFromHome(route);

        // Each page only has to render a known text, searched in the whole markup.
        app.WaitForAssertion(() => Assert.Contains(text, app.Markup), TimeSpan.FromSeconds(30));
    }

    // The sign-in round trip comes back to a local address only.
    [Theory]
    [InlineData("/RedirectTo?returnUrl=/esoda/oikothen", "http://localhost/esoda/oikothen")]
    [InlineData("/RedirectTo?returnUrl=https://elsewhere.example/", "http://localhost/")]
    public async Task Redirect_after_sign_in_goes_back_to_a_local_address_only(string route, string expected)
    {
        await using var ctx = await FinanceContext.Start();
        var navigation = ctx.Services.GetRequiredService<NavigationManager>();

        ctx.RenderApp(route);

        // The second case expects the app's root address: an external return address is replaced
        // rather than followed.
        await ctx.Eventually(() => Task.FromResult(navigation.Uri), uri => uri == expected);
        Assert.Equal(expected, navigation.Uri);
    }
}
