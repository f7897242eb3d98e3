/*
 * Drives the finance front end with bUnit to check that its list screens show and refresh their
 * data. Every test starts a FinanceContext, seeds the back end through its HTTP client or
 * ctx.Store, opens a route with OpenFromHome and then waits on the rendered markup. Lists load
 * asynchronously, so every check on the screen retries for up to 30 seconds. The edit tests keep a
 * fixed order: change a field in the row's window, save, poll the back end until the change is
 * stored, close the window, and only then check that the list shows the new text.
 */
using Bunit;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenraRo.Tests.Finance.Screens;

/// <summary>
/// Each list screen of the finance app shows what its controller holds in the stand-in.
/// </summary>
public class ListsTests
{
    /// <summary>
    /// Each row gives the route, the controller that stores the record, the JSON field and the text
    /// to look for. Field names keep each controller's own casing. The parastatikaesodwn route is
    /// fed through the triplotipa controller, so that screen lists what triplotipa holds.
    /// </summary>
    [Theory]
    [InlineData("/esoda/ofeiletes", "ofeiletes", "Eponymia", "Ταβέρνα Ο Μύλος")]
    [InlineData("/esoda/oikothen", "oikothen", "Eponymia", "Αρτοποιείο Η Στάρι")]
    [InlineData("/esoda/parastatikaesodwn", "triplotipa", "Eponymia", "Κάμπινγκ Ακτή")]
    [InlineData("/esoda/triplotipa", "triplotipa", "Eponymia", "Κτηνοτροφική Μονάδα")]
    [InlineData("/esoda/xrimatikoikatalogoi", "xrimatikoiKatalogoi", "PerigrafiKatalogou", "Τέλη κοιμητηρίου 2026")]
    [InlineData("/esoda/xrimatikoikatalogoieggrafes", "XrimatikoiKatalogoiEggrafes", "OfeilethsEponymia", "Γεωργίου Μαρία")]
    [InlineData("/esoda/grammatia", "grammatia", "Eponymia", "Σύλλογος Γονέων")]
    [InlineData("/esoda/kleisimotameiou", "KleisimoTameiou", "StoixeiaGrammatiou", "ΓΡ/88")]
    [InlineData("/esoda/katastasimetroneispraxhs", "katastasimetroneispraxhs", "Aitiologia", "Κατάσχεση εις χείρας τρίτων")]
    [InlineData("/dapanes/aitiseis", "aitiseisdapanon", "Aitiologia", "Προμήθεια γραφικής ύλης")]
    public async Task List_shows_what_its_controller_holds(string route, string controller, string field, string value)
    {
        // The context is disposed when the test ends. The single-field JSON body is posted
        // directly, and EnsureSuccessStatusCode fails the test before any screen is opened if
        // Create refuses it.
        await using var ctx = await FinanceContext.Start();
        // Posted as the app's Create would be (some Create routes answer only the new Id).
        (await ctx.BackEndClient.PostAsync($"api/{controller}/Create",
            new StringContent(new JObject { [field] = value }.ToString(), System.Text.Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();

        var app = ctx.OpenFromHome(route);

        // Searches the whole markup rather than the table, so the value may appear anywhere on the
        // screen.
        app.WaitForAssertion(() => Assert.Contains(value, app.Markup), TimeSpan.FromSeconds(30));
    }

    // Reloading the list (here by sorting it) empties the selection, so the actions on selected rows turn off.
    [Fact]
    public async Task List_reload_turns_off_the_actions_on_selected_rows()
    {
        await using var ctx = await FinanceContext.Start();
        // One stored debtor gives the list a row with a checkbox to select.
        await ctx.Store("ofeiletes", new { Kodikos = "Κ-9", AFM = "800123456", Eponymia = "Κάμπινγκ Ακτή" });
        // Looked up afresh on each call because rerenders replace elements. First throws if no
        // dropdown item has exactly this text.
        AngleSharp.Dom.IElement Delete(IRenderedComponent<FenraRo.Finance.FrontEnd.App> app) => app.FindAll("button.dropdown-item").First(b => b.TextContent == "Διαγραφή Επιλεγμένων");

        var app = ctx.OpenFromHome("/esoda/ofeiletes");
        await app.Act(() => app.Find("tbody input[type=checkbox]"), e => e.Change(true));
        // Confirms that the selection enabled the action before the sort, so a disabled button
        // afterwards can only come from the reload.
        app.WaitForAssertion(() => Assert.False(Delete(app).HasAttribute("disabled")), TimeSpan.FromSeconds(30));
        // Clicks the first header whose text contains the column title, which sorts and reloads
        // the list.
        await app.Act(() => app.FindAll("thead th").First(th => th.TextContent.Contains("Επωνυμία")), e => e.Click());

        app.WaitForAssertion(() => Assert.True(Delete(app).HasAttribute("disabled")), TimeSpan.FromSeconds(30));
    }

    // Stored as their forms send them: the debtor by its id only.
    [Theory]
    [InlineData("/esoda/oikothen", "oikothen", "OfeilethsId")]
    [InlineData("/esoda/grammatia", "grammatia", "OfeilethsID")]
    [InlineData("/esoda/parastatikaesodwn", "triplotipa", "OfeilethsId")]
    public async Task List_shows_each_row_s_debtor(string route, string controller, string debtorId)
    {
        await using var ctx = await FinanceContext.Start();
        // The debtor is stored first so that its back-end Id can be put into the row.
        var debtor = await ctx.Store("ofeiletes", new { Kodikos = "Κ-9", AFM = "800123456", Eponymia = "Κάμπινγκ Ακτή" });
        await ctx.Store(controller, new JObject { [debtorId] = debtor["Id"], ["Perigrafi"] = "Μίσθωση" });

        var app = ctx.OpenFromHome(route);

        app.WaitForAssertion(() => Assert.Contains("Κάμπινγκ Ακτή", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
        // No wait is needed here, because the name has already appeared in the same table.
        Assert.Contains("800123456", app.Find("tbody").TextContent);
        // Only the oikothen list is expected to link each row to its debtor's page.
        if (controller == "oikothen") Assert.Contains(app.FindAll("tbody a"), a => a.GetAttribute("href") == $"/esoda/ofeiletes/{debtor["Id"]}");
    }

    // An item changed in the list's window shows changed in the list once the window is closed.
    [Theory]
    [InlineData("/esoda/oikothen", "oikothen")]
    [InlineData("/esoda/grammatia", "grammatia")]
    [InlineData("/esoda/triplotipa", "triplotipa")]
    [InlineData("/esoda/parastatikaesodwn", "triplotipa")]
    public async Task List_shows_the_item_changed_in_its_window_after_closing_it(string route, string controller)
    {
        await using var ctx = await FinanceContext.Start();
        var issuer = await ctx.Store("ypaliloi", new { Onoma = "Ελένη", Epitheto = "Νικολάου" });
        var debtor = await ctx.Store("ofeiletes", new { Kodikos = "Κ-8", AFM = "800123456", Eponymia = "Οικοδομική Θεσσαλίας" });
        // The object carries both OfeilethsId and OfeilethsID, so one shape fits every controller
        // whatever casing it reads.
        await ctx.Store(controller, new
        {
            SeiraId = 1, HmerominiaEkdosis = new DateTime(2026, 3, 2), OfeilethsId = debtor["Id"], OfeilethsID = debtor["Id"], TmimaID = 1,
            YpalilosID = issuer["Id"], EinaiEgkyro = true, Perigrafi = "Χρήση πεζοδρομίου", Eggrafes = Array.Empty<object>()
        });

        var app = ctx.OpenFromHome(route);
        // Opens the window of the first row through its primary button.
        await app.Act(() => app.Find("tbody button.btn-primary"), e => e.Click());
        // Finds the textarea next to the label whose trimmed text matches. The null-forgiving
        // operators make the test throw if the label has no parent or no textarea.
        await app.Act(() => app.FindAll(".k-window label").First(l => l.TextContent.Trim() == "Περιγραφή").ParentElement!.QuerySelector("textarea")!, e => e.Input("Χρήση πεζοδρομίου Μαρτίου"));
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.GetAttribute("title") == "Αποθήκευση").Click());
        // Polls the back end until the edit is stored. Closing the window earlier could reload the
        // list before the save lands.
        await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync($"api/{controller}"), s => s.Contains("Μαρτίου"));
        // The list is expected to reload only on close, so the new text is checked only after this
        // point.
        await app.InvokeAsync(() => app.Find(".k-window button[title=Close]").Click());

        app.WaitForAssertion(() => Assert.Contains("Χρήση πεζοδρομίου Μαρτίου", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
    }

    // A receipt changed in the list's window shows changed in the list once the window is closed.
    [Fact]
    public async Task Receipts_list_shows_the_receipt_changed_in_its_window_after_closing_it()
    {
        await using var ctx = await FinanceContext.Start();
        var issuer = await ctx.Store("ypaliloi", new { Onoma = "Ελένη", Epitheto = "Νικολάου" });
        // The series is stored so that the receipt's SeiraId of 5 refers to an existing series.
        await ctx.Store("SeiresApodeixeon", new { SeiraId = 5, Perigrafi = "ΑΠ-Α", IsPos = false });
        var debtor = await ctx.Store("ofeiletes", new { Kodikos = "Κ-8", AFM = "800123456", Eponymia = "Οικοδομική Θεσσαλίας" });
        await ctx.Store("apodeixeisesodon", new
        {
            SeiraId = 5, HmeromhniaEkdosis = new DateTime(2026, 3, 1), EidosApodeixhsID = 2, YpalilosID = issuer["Id"], TroposEispraxhsID = 1, EinaiEgkyro = true, OfeilethsId = debtor["Id"],
            Aitiologia = "Τέλη", Eggrafes = new[] { new { Id = 0, KA = "0452", Perigrafi = "Τέλος πεζοδρομίου", Poso = 50m, SinolikoPoso = 50m } }
        });

        var app = ctx.OpenFromHome("/esoda/apodeixeis");
        await app.Act(() => app.Find("tbody button.btn-primary"), e => e.Click());
        // This textarea is found by its name attribute and changed with a Change event, where the
        // other edit test fires Input.
        await app.Act(() => app.Find(".k-window textarea[name=Aitiologia]"), e => e.Change("Τέλη Μαρτίου"));
        await app.InvokeAsync(() => app.Find(".k-window button[title=Αποθήκευση]").Click());
        await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync("api/apodeixeisesodon"), s => s.Contains("Μαρτίου"));
        await app.InvokeAsync(() => app.Find(".k-window button[title=Close]").Click());

        app.WaitForAssertion(() => Assert.Contains("Τέλη Μαρτίου", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
    }

    // A cash closing saved in the list's window shows in the list once the window is closed.
    [Fact]
    public async Task Cash_closing_list_shows_the_closing_saved_in_its_window_after_closing_it()
    {
        await using var ctx = await FinanceContext.Start();

        var app = ctx.OpenFromHome("/esoda/kleisimotameiou");
        await app.Act(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Νέο"), e => e.Click());
        await app.Act(() => app.Find(".k-window button[title=Αποθήκευση]"), e => e.Click());
        // Waits until the back end lists at least one record with this field, which means the
        // defaults were saved.
        await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync("api/KleisimoTameiou"), s => s.Contains("HmeromhniaEkdoshs"));
        await app.InvokeAsync(() => app.Find(".k-window button[title=Close]").Click());

        // The test expects the new closing's date to be today, rendered as yyyy-MM-dd in the
        // table.
        app.WaitForAssertion(() => Assert.Contains(DateTime.Today.ToString("yyyy-MM-dd"), app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
    }
}
