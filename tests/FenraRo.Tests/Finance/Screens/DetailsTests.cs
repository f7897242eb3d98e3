/*
 * Drives the finance front end's detail pages in bUnit against the context FinanceContext.Start
 * gives. Each test stores records through ctx.Store, opens the page for the stored Id, changes a
 * field, presses save, and reads the record back through the back-end client. Field finds a form
 * control by the text of its label. The tests wait on the rendered markup because loading and
 * saving finish after the click returns.
 */
using AngleSharp.Dom;
using Bunit;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenraRo.Tests.Finance.Screens;

/// <summary>
/// The detail screens load what the stand-in holds and send it back changed on save.
/// </summary>
public class DetailsTests
{
    /// <summary>
    /// Finds the label whose trimmed text matches exactly, then the first textarea or input under
    /// that label's parent. First throws when no label matches, so callers wait for the label
    /// first.
    /// </summary>
    private static IElement Field(IRenderedComponent<FenraRo.Finance.FrontEnd.App> app, string label) =>
        app.FindAll("label").First(l => l.TextContent.Trim() == label).ParentElement!.QuerySelector("textarea, input")!;

    /// <summary>
    /// Each row gives the page route, the store controller, the segment before the Id in the
    /// read-back path (GetByID/ for receipts, none for the rest), the field's label, and whether to
    /// fill it with an input event instead of a change event. The documents page reads and writes
    /// the triplotipa store.
    /// </summary>
    [Theory]
    [InlineData("/esoda/apodeixeis/", "apodeixeisesodon", "GetByID/", "Αιτιολογία*", false)]
    [InlineData("/esoda/grammatia/", "grammatia", "", "Περιγραφή", true)]
    [InlineData("/esoda/triplotipa/", "triplotipa", "", "Περιγραφή", true)]
    [InlineData("/esoda/parastatikaesodwn/", "triplotipa", "", "Περιγραφή", true)]
    public async Task Detail_saves_the_changed_text(string route, string controller, string read, string label, bool input)
    {
        await using var ctx = await FinanceContext.Start();
        // One record carries every spelling the four screens read (HmeromhniaEkdosis and
        // HmerominiaEkdosis, YpalilosID and YpallilosID, OfeilethsId and OfeilethsID), so the same
        // data loads on each.
        var stored = await ctx.Store(controller, new
        {
            SeiraId = 1, SeiraAA = "Α/9", AA = 9, HmeromhniaEkdosis = new DateTime(2026, 3, 1), HmerominiaEkdosis = new DateTime(2026, 3, 1),
            EidosApodeixhsID = 1, EidosParastatikouEsodonId = 1, YpalilosID = 2, YpallilosID = 2, TroposEispraxhsID = 1, AforaId = 3,
            EinaiEgkyro = true, OfeilethsId = 7, OfeilethsID = 7, Kodikos = "Κ-7", AFM = "099999999", Eponymia = "Καφενείο Η Πλατεία",
            Aitiologia = "Τέλη", Perigrafi = "Τέλη", Eggrafes = Array.Empty<object>()
        });

        var app = ctx.OpenFromHome(route + stored["Id"]);
        // Saved twice in the same page: the second save goes through the form shown again after the first.
        foreach (var text in new[] { "Τέλη ύδρευσης", "Τέλη αποχέτευσης" })
        {
            // WaitForAssertion reruns the check after each render until it passes or 30 seconds
            // pass.
            app.WaitForAssertion(() => Assert.NotEmpty(app.FindAll("label").Where(l => l.TextContent.Trim() == label)), TimeSpan.FromSeconds(30));
            // InvokeAsync raises the event on the renderer's dispatcher, where component events
            // must run.
            await app.InvokeAsync(() => { if (input) Field(app, label).Input(text); else Field(app, label).Change(text); });
            await app.InvokeAsync(() => app.FindAll("button").First(b => b.GetAttribute("title") == "Αποθήκευση").Click());

            // The read-back is paired with the condition that the body holds the new text. The
            // second round's text differs, so the body from the first save cannot satisfy it.
            var saved = await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync($"api/{controller}/{read}{stored["Id"]}"), s => s.Contains(text));
            Assert.Contains(text, saved);
        }
    }

    [Fact]
    public async Task Debtor_detail_saves_the_changed_name()
    {
        await using var ctx = await FinanceContext.Start();
        // The category is stored first so the debtor can point to its Id.
        var katigoria = await ctx.Store("KatigoriesOfeileton", new { Perigrafi = "Επιχειρήσεις" });
        var stored = await ctx.Store("ofeiletes", new { Kodikos = "Κ-7", AFM = "099999999", Eponymia = "Καφενείο Η Πλατεία", DoyId = 3, KatigoriaId = katigoria["Id"] });

        var app = ctx.OpenFromHome($"/esoda/ofeiletes/{stored["Id"]}");
        app.WaitForAssertion(() => Assert.NotEmpty(app.FindAll("label").Where(l => l.TextContent.Trim() == "Επωνυμία*")), TimeSpan.FromSeconds(30));
        await app.InvokeAsync(() => Field(app, "Επωνυμία*").Change("Καφενείο Η Νέα Πλατεία"));
        // Here the save button is found by its text, not by a title attribute.
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Αποθήκευση").Click());

        var saved = await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync($"api/ofeiletes/GetOfeilethsDtoById/{stored["Id"]}"), s => s.Contains("Νέα Πλατεία"));
        Assert.Contains("Καφενείο Η Νέα Πλατεία", saved);
    }

    // The debtor's comments typed in its form are stored on save.
    [Fact]
    public async Task Debtor_detail_saves_the_typed_comments()
    {
        await using var ctx = await FinanceContext.Start();
        var katigoria = await ctx.Store("KatigoriesOfeileton", new { Perigrafi = "Επιχειρήσεις" });
        var stored = await ctx.Store("ofeiletes", new { Kodikos = "Κ-7", AFM = "099999999", Eponymia = "Καφενείο Η Πλατεία", DoyId = 3, KatigoriaId = katigoria["Id"] });

        var app = ctx.OpenFromHome($"/esoda/ofeiletes/{stored["Id"]}");
        // The comments field is found by its name attribute, since the helper's label lookup is
        // not used here.
        await app.Act(() => app.Find("textarea[name=GenikaSxolia]"), e => e.Change("Πληρώνει στο ταμείο"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Αποθήκευση").Click());

        var saved = await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync($"api/ofeiletes/GetOfeilethsDtoById/{stored["Id"]}"), s => s.Contains("Πληρώνει στο ταμείο"));
        Assert.Contains("Πληρώνει στο ταμείο", saved);
    }

    // A new debtor saved in the list's window, then changed and saved again there, is updated: one debtor holds the change.
    [Fact]
    public async Task New_debtor_saved_twice_in_its_window_stays_one_debtor()
    {
        await using var ctx = await FinanceContext.Start();
        await ctx.Store("KatigoriesOfeileton", new { Perigrafi = "Επιχειρήσεις" });
        await ctx.Store("Doy", new { Perigrafi = "Α ΛΑΡΙΣΑΣ" });

        var app = ctx.OpenFromHome("/esoda/ofeiletes");
        // Νέο opens a new debtor's window, and every later lookup is scoped to .k-window so the
        // list page behind it is not hit.
        await app.Act(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Νέο"), e => e.Click());
        await app.Act(() => app.Find(".k-window input[name=Kodikos]"), e => e.Change("Κ-100"));
        await app.InvokeAsync(() => app.Find(".k-window input[name=AFM]").Change("123456783"));
        // Picks the tax office by part of its stored name, Α ΛΑΡΙΣΑΣ.
        await app.Pick("DoySelect", "ΛΑΡΙΣΑΣ");
        // The category dropdown is opened through its inner input, and the item is chosen with a
        // mouse-down event.
        await app.Act(() => app.FindAll(".k-window label").First(l => l.TextContent == "Κατηγορία").ParentElement!.QuerySelector(".k-input-inner")!, e => e.Click());
        await app.Act(() => app.FindAll(".k-window li.k-list-item").First(li => li.TextContent.Contains("Επιχειρήσεις")), e => e.MouseDown());
        // The toast text tells the two saves apart: the first must report a creation, and the
        // second an update of that same debtor.
        foreach (var (name, toast) in new[] { ("Φούρνος Η Γωνιά", "Η δημιουργία οφειλέτη ολοκληρώθηκε"), ("Φούρνος Η Νέα Γωνιά", "Η ενημέρωση οφειλέτη ολοκληρώθηκε") })
        {
            await app.Act(() => Field(app, "Επωνυμία*"), e => e.Change(name));
            await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Trim() == "Αποθήκευση").Click());
            app.WaitForAssertion(() => Assert.Contains(toast, app.Markup), TimeSpan.FromSeconds(30));
        }

        var stored = JArray.Parse(await ctx.BackEndClient.GetStringAsync("api/ofeiletes/GetAll"));
        // Single fails if the second save made a second debtor.
        Assert.Equal("Φούρνος Η Νέα Γωνιά", (string)stored.Single()["Eponymia"]!);
    }

    // A debtor changed in the list's window shows changed in the list once the window is closed.
    [Fact]
    public async Task Debtor_changed_in_the_list_s_window_shows_changed_after_closing_it()
    {
        await using var ctx = await FinanceContext.Start();
        var katigoria = await ctx.Store("KatigoriesOfeileton", new { Perigrafi = "Επιχειρήσεις" });
        await ctx.Store("ofeiletes", new { Kodikos = "Κ-7", AFM = "099999999", Eponymia = "Καφενείο Η Πλατεία", DoyId = 3, KatigoriaId = katigoria["Id"] });

        var app = ctx.OpenFromHome("/esoda/ofeiletes");
        // The only stored debtor's row button opens its window.
        await app.Act(() => app.Find("tbody button.btn-primary"), e => e.Click());
        await app.Act(() => app.Find(".k-window input[name=Eponymia]"), e => e.Change("Καφενείο Η Νέα Πλατεία"));
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Trim() == "Αποθήκευση").Click());
        app.WaitForAssertion(() => Assert.Contains("Η ενημέρωση οφειλέτη ολοκληρώθηκε", app.Markup), TimeSpan.FromSeconds(30));
        // The window is closed by its Close button, and the list must then show the new name
        // without the page being opened again.
        await app.InvokeAsync(() => app.Find(".k-window button[title=Close]").Click());

        app.WaitForAssertion(() => Assert.Contains("Καφενείο Η Νέα Πλατεία", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
    }
}
