/*
 * Drives the finance app's revenue screens (receipts, οίκοθεν, revenue documents, triplicates and
 * γραμμάτια) through bUnit against a back end that each test starts for itself through
 * FinanceContext.Start. Each test seeds what it needs with ctx.Store, which posts the item to the
 * controller's Create route and returns it with its new Id, then opens a screen and acts on it. It
 * checks either the drawn markup, waiting up to 30 seconds with WaitForAssertion, or what the back
 * end holds, read through the signed-in BackEndClient with Eventually given the read and the text
 * to wait for. Two private helpers hold setup shared by several tests.
 */
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace FenraRo.Tests.Finance.Screens;

/// <summary>
/// The revenue screens: receipts, debtors, οίκοθεν, revenue documents and the catalogues.
/// </summary>
public class EsodaTests
{
    /// <summary>
    /// Only the list's rows are checked, so the test passes once the stored receipt is fetched and
    /// drawn with its null POS flag.
    /// </summary>
    [Fact]
    public async Task Receipts_list_shows_the_stored_receipts()
    {
        // await using disposes the bUnit context and then the test's back end, so no stored item
        // carries over into another test.
        await using var ctx = await FinanceContext.Start();
        // Stored as the receipt's form sends it: the debtor's name under OfeilethsEponymia, no POS flag.
        await ctx.Store("apodeixeisesodon", new { SeiraId = 5, AA = 154, OfeilethsEponymia = "Παπαδόπουλος Γιώργος", OfeilethsAFM = "123456789", Aitiologia = "Τέλη", EinaiEgkyro = true, IsPos = (bool?)null });

        // The list loads after the first render, so the table body is empty at first and only the
        // wait below may read it.
        var app = ctx.OpenFromHome("/esoda/apodeixeis");

        // WaitForAssertion retries on each render until the debtor's name appears or 30 seconds
        // pass; asserting at once would fail on the first empty render.
        app.WaitForAssertion(() => Assert.Contains("Παπαδόπουλος Γιώργος", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
    }

    /// <summary>
    /// The οίκοθεν and its debtor are stored apart, so reopening must fetch the debtor by
    /// OfeilethsId to fill its panel.
    /// </summary>
    [Fact]
    public async Task Oikothen_reopens_with_its_debtor_and_charges_and_saves_the_changed_description()
    {
        await using var ctx = await FinanceContext.Start();
        // The returned object carries the Id the back end gave, which the οίκοθεν below refers to.
        var debtor = await ctx.Store("ofeiletes", new { Kodikos = "Κ-7", AFM = "099999999", Eponymia = "Καφενείο Η Πλατεία" });
        // Stored as the screen's save sends it: the charges under Eggrafes, the debtor by its id only.
        var stored = await ctx.Store("oikothen", new
        {
            SeiraId = 1, AAOikothen = 12, HmerominiaEkdosis = new DateTime(2026, 3, 2), OfeilethsId = debtor["Id"], TmimaID = 2, YpalilosID = 3, EinaiEgkyro = true, Perigrafi = "Τέλη καθαριότητας",
            Eggrafes = new[] { new { KAID = 5, AAEggrafis = "1", Perigrafi = "Τέλος κάδων", Poso = 10m, SinolikoPoso = 10m }, new { KAID = 6, AAEggrafis = "2", Perigrafi = "Τέλος πεζοδρομίου", Poso = 20m, SinolikoPoso = 20m } }
        });

        // RenderApp goes straight to the route, without the home page first as OpenFromHome is
        // named for.
        var app = ctx.RenderApp($"/esoda/oikothen/{stored["Id"]}");
        // The debtor's code arrives only after both the οίκοθεν and its debtor have loaded, so
        // this wait also covers the three checks that follow without a wait.
        app.WaitForAssertion(() => Assert.Equal("Κ-7", app.Find("input[name=OfeiletisWriteKodikos]").GetAttribute("value")), TimeSpan.FromSeconds(30));
        Assert.Equal("Καφενείο Η Πλατεία", app.Find("input[name=OfeiletisWriteEponymia]").GetAttribute("value"));
        Assert.Contains("Τέλος κάδων", app.Find("tbody").TextContent);
        Assert.Contains("Τέλος πεζοδρομίου", app.Find("tbody").TextContent);
        // Input raises the textarea's input event inside the renderer's dispatcher, so the change
        // is bound before the save is clicked.
        await app.InvokeAsync(() => app.Find("textarea").Input("Τέλη ύδρευσης"));
        // The save button is found by its title attribute, as it shows no text to match.
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.GetAttribute("title") == "Αποθήκευση").Click());

        // The saved οίκοθεν is read back by its Id until the new description is stored.
        var saved = await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync($"api/oikothen/GetByID/{stored["Id"]}"), s => s.Contains("Τέλη ύδρευσης"));
        Assert.Contains("Τέλη ύδρευσης", saved);
        // The exact text requires the debtor to be kept by its id as a bare number with no spaces,
        // e.g. "OfeilethsId":3 for a debtor stored with Id 3.
        Assert.Contains($"\"OfeilethsId\":{debtor["Id"]}", saved);
    }

    /// <summary>
    /// The receipt takes a document's charges through the documents' picker; the save must carry
    /// over values the user never enters.
    /// </summary>
    [Fact]
    public async Task Receipt_takes_the_charges_of_a_stored_document_with_their_revenue_code_and_is_saved()
    {
        await using var ctx = await FinanceContext.Start();
        // The code's Id reaches the document line as KaEsodonId, and the receipt line must come
        // out with it as KAID.
        var ka = await ctx.Store("kaesodon", new { KA = "0311", AnalitikiPerigrafi = "Τέλη καθαριότητας" });
        // The first employee stored is the issuer the receipt options name.
        var issuer = await ctx.Store("ypaliloi", new { Onoma = "Ελένη", Epitheto = "Νικολάου" });
        // The series with SeiraId 5 is the one the saved receipt is checked for below.
        await ctx.Store("SeiresApodeixeon", new { SeiraId = 5, Perigrafi = "ΑΠ-Α", IsPos = false });
        var debtor = await ctx.Store("ofeiletes", new { Kodikos = "Κ-7", AFM = "099999999", Eponymia = "Καφενείο Η Πλατεία" });
        await ctx.Store("triplotipa", new
        {
            OfeilethsId = debtor["Id"], Seira = "ΠΕ", ArithmosTriplotipou = 5, HmerominiaEkdosis = new DateTime(2026, 3, 1), Perigrafi = "Μίσθωση περιπτέρου",
            Eggrafes = new[] { new { KaEsodonId = (int)ka["Id"], KA = "0311", Perigrafi = "Μίσθωμα Μαρτίου", Poso = 100m, PosostoFpa = 24m, PosoFpa = 24m, SinolikoPoso = 124m, XreosiId = (long?)null } }
        });
        // This document belongs to a debtor whose Id is 100 above the chosen one's, so the picker
        // must leave it out, as the window's text is checked for.
        await ctx.Store("triplotipa", new { OfeilethsId = (int)debtor["Id"] + 100, Seira = "ΠΕ", ArithmosTriplotipou = 6, Perigrafi = "Άλλου οφειλέτη" });

        // Id 0 in the route opens a new receipt.
        var app = ctx.OpenFromHome("/esoda/apodeixeis/0");
        // Changing the name field to part of the name finds the debtor; its code Κ-7 filling in
        // shows the match took.
        await app.Act(() => app.Find("input[name=OfeiletisWriteEponymia]"), e => e.Change("Πλατεία"));
        app.WaitForAssertion(() => Assert.Equal("Κ-7", app.Find("input[name=OfeiletisWriteKodikos]").GetAttribute("value")), TimeSpan.FromSeconds(30));
        // The documents' picker opens as a window and its one listed document is ticked.
        await app.Act(() => app.Find("button[title=Παραστατικό]"), e => e.Click());
        await app.Act(() => app.Find(".k-window tbody input[type=checkbox]"), e => e.Change(true));
        Assert.DoesNotContain("Άλλου οφειλέτη", app.Find(".k-window").TextContent);
        // Προσθήκη is matched only without a disabled attribute, so the click lands on the enabled
        // button once a row is ticked.
        await app.Act(() => app.FindAll(".k-window button").First(b => b.TextContent.Trim() == "Προσθήκη" && !b.HasAttribute("disabled")), e => e.Click());
        // The charges are added once the document's lines have loaded.
        app.WaitForAssertion(() => Assert.Contains("Μίσθωμα Μαρτίου", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
        // The reason text is set after the lines load, so the charge being added does not
        // overwrite it.
        await app.Act(() => app.Find("textarea[name=Aitiologia]"), e => e.Change("Μίσθωμα Μαρτίου"));
        // Μετρητά is picked in the drop-down for TroposEispraxhsId, the way of collection.
        await app.Pick("TroposEispraxhsId", "Μετρητά");
        await app.InvokeAsync(() => app.Find("button[title=Αποθήκευση]").Click());

        // The list is read until it holds the charge; Single then fails if the save stored more
        // than one receipt.
        var saved = await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync("api/apodeixeisesodon"), s => s.Contains("Μίσθωμα Μαρτίου"));
        var receipt = Newtonsoft.Json.Linq.JArray.Parse(saved).Single();
        // Issuer, series, line total and code come from stored data: 124 is the line's 100 plus 24
        // VAT, carried from the document unchanged.
        Assert.Equal((int)issuer["Id"], (int)receipt["YpalilosID"]);
        Assert.Equal(5, (int)receipt["SeiraId"]);
        Assert.Equal(124m, (decimal)receipt["Eggrafes"].Single()["SinolikoPoso"]);
        // KAID must equal the stored code's Id, taken from the document line's KaEsodonId.
        Assert.Equal((int)ka["Id"], (int)receipt["Eggrafes"].Single()["KAID"]);
    }

    // A new receipt saved and then saved again on its page is updated the second time: one receipt is stored.
    [Fact]
    public async Task New_receipt_saved_twice_is_updated_the_second_time()
    {
        // The employee and series are stored so the new receipt has an issuer and a series to save
        // with.
        await using var ctx = await FinanceContext.Start();
        await ctx.Store("ypaliloi", new { Onoma = "Ελένη", Epitheto = "Νικολάου" });
        await ctx.Store("SeiresApodeixeon", new { SeiraId = 5, Perigrafi = "ΑΠ-Α", IsPos = false });
        var debtor = await ctx.Store("ofeiletes", new { Kodikos = "Κ-7", AFM = "099999999", Eponymia = "Καφενείο Η Πλατεία" });
        // KaEsodonId 5 names no stored code; this test checks only how many receipts are stored.
        await ctx.Store("triplotipa", new
        {
            OfeilethsId = debtor["Id"], Seira = "ΠΕ", ArithmosTriplotipou = 5, HmerominiaEkdosis = new DateTime(2026, 3, 1), Perigrafi = "Μίσθωση περιπτέρου",
            Eggrafes = new[] { new { KaEsodonId = 5, KA = "0311", Perigrafi = "Μίσθωμα Μαρτίου", Poso = 100m, PosostoFpa = 24m, PosoFpa = 24m, SinolikoPoso = 124m, XreosiId = (long?)null } }
        });

        // A new receipt is built as in the test above: debtor, document charges, way of
        // collection.
        var app = ctx.OpenFromHome("/esoda/apodeixeis/0");
        await app.Act(() => app.Find("input[name=OfeiletisWriteEponymia]"), e => e.Change("Πλατεία"));
        app.WaitForAssertion(() => Assert.Equal("Κ-7", app.Find("input[name=OfeiletisWriteKodikos]").GetAttribute("value")), TimeSpan.FromSeconds(30));
        await app.Act(() => app.Find("button[title=Παραστατικό]"), e => e.Click());
        await app.Act(() => app.Find(".k-window tbody input[type=checkbox]"), e => e.Change(true));
        await app.Act(() => app.FindAll(".k-window button").First(b => b.TextContent.Trim() == "Προσθήκη" && !b.HasAttribute("disabled")), e => e.Click());
        app.WaitForAssertion(() => Assert.Contains("Μίσθωμα Μαρτίου", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
        await app.Pick("TroposEispraxhsId", "Μετρητά");
        // Each pass sets the reason, saves and waits for its toast: creation first, then update.
        // Waiting for each toast keeps the second save from starting before the first has
        // answered.
        foreach (var (text, toast) in new[] { ("Μίσθωμα Μαρτίου", "Η απόδειξη δημιουργήθηκε επιτυχώς"), ("Μίσθωμα Απριλίου", "Η απόδειξη ενημερώθηκε επιτυχώς") })
        {
            await app.Act(() => app.Find("textarea[name=Aitiologia]"), e => e.Change(text));
            await app.InvokeAsync(() => app.Find("button[title=Αποθήκευση]").Click());
            app.WaitForAssertion(() => Assert.Contains(toast, app.Markup), TimeSpan.FromSeconds(30));
        }

        // Waiting for Απριλίου lets the update reach the store; Single then proves the second save
        // updated the one receipt instead of adding another.
        var saved = await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync("api/apodeixeisesodon"), s => s.Contains("Μίσθωμα Απριλίου"));
        Assert.Equal("Μίσθωμα Απριλίου", (string)Newtonsoft.Json.Linq.JArray.Parse(saved).Single()["Aitiologia"]);
    }

    // The receipt's Οίκοθεν picker lists the debtor's stored οίκοθεν, and the one chosen brings its charges.
    [Fact]
    public async Task Receipt_takes_the_charges_of_a_stored_oikothen()
    {
        // Only the debtor is stored; the οίκοθεν below refers to it by Id.
        await using var ctx = await FinanceContext.Start();
        var debtor = await ctx.Store("ofeiletes", new { Kodikos = "Κ-7", AFM = "099999999", Eponymia = "Καφενείο Η Πλατεία" });
        // Stored as the οίκοθεν form saves it: without its number, which the back end gives.
        await ctx.Store("oikothen", new
        {
            SeiraId = 8, AAOikothen = (int?)null, HmerominiaEkdosis = new DateTime(2026, 3, 2), OfeilethsId = debtor["Id"], EinaiEgkyro = true, Perigrafi = "Χρήση πεζοδρομίου",
            Eggrafes = new[] { new { KAID = 5, AAEggrafis = "1", Perigrafi = "Τέλος κάδων", Poso = 10m, SinolikoPoso = 10m } }
        });

        // A new receipt page, with the debtor found by part of its name as in the tests above.
        var app = ctx.OpenFromHome("/esoda/apodeixeis/0");
        await app.Act(() => app.Find("input[name=OfeiletisWriteEponymia]"), e => e.Change("Πλατεία"));
        app.WaitForAssertion(() => Assert.Equal("Κ-7", app.Find("input[name=OfeiletisWriteKodikos]").GetAttribute("value")), TimeSpan.FromSeconds(30));
        // The Οίκοθεν button opens the picker of this debtor's οίκοθεν, and its one row is ticked.
        await app.Act(() => app.Find("button[title=Οίκοθεν]"), e => e.Click());
        await app.Act(() => app.Find(".k-window tbody input[type=checkbox]"), e => e.Change(true));
        // The add button is matched by title and :not([disabled]), so it is found only in its
        // enabled state.
        await app.Act(() => app.Find(".k-window button[title='Προσθήκη χρεώσεων']:not([disabled])"), e => e.Click());

        // The οίκοθεν's only charge appearing among the receipt's lines shows it was fetched with
        // its lines.
        app.WaitForAssertion(() => Assert.Contains("Τέλος κάδων", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
    }

    // A receipt or a γραμμάτιο made from a saved document (its actions menu) takes the document's lines.
    [Theory]
    [InlineData("Δημιουργία απόδειξης")]
    [InlineData("Δημιουργία γραμματίου")]
    public async Task Receipt_or_grammatio_created_from_a_document_takes_its_lines(string action)
    {
        // Each InlineData runs one of the two actions of the document's menu.
        await using var ctx = await FinanceContext.Start();
        var debtor = await ctx.Store("ofeiletes", new { Kodikos = "Κ-7", AFM = "099999999", Eponymia = "Καφενείο Η Πλατεία" });
        // EidosParastatikouId 1 and a single line; no series or number is given.
        var stored = await ctx.Store("triplotipa", new
        {
            OfeilethsId = debtor["Id"], EidosParastatikouId = 1, HmerominiaEkdosis = new DateTime(2026, 3, 1), EinaiEgkyro = true, Perigrafi = "Μίσθωση περιπτέρου",
            Eggrafes = new[] { new { KaEsodonId = 5, KA = "0311", Perigrafi = "Μίσθωμα Μαρτίου", Poso = 100m, SinolikoPoso = 100m } }
        });

        var app = ctx.OpenFromHome($"/esoda/parastatikaesodwn/{stored["Id"]}");
        // The action is matched by its trimmed visible text among the menu's dropdown items.
        await app.Act(() => app.FindAll("button.dropdown-item").First(b => b.TextContent.Trim() == action), e => e.Click());

        // Both actions open a window whose table must show the document's line.
        app.WaitForAssertion(() => Assert.Contains("Μίσθωμα Μαρτίου", app.Find(".k-window tbody").TextContent), TimeSpan.FromSeconds(30));
    }

    // A document's line reaches the receipt with its Κ.Α. and its kind (Παραστατικό), so its window
    // saves it once the number the form asks for is entered, and it stays one row.
    [Fact]
    public async Task Receipt_line_taken_from_a_document_saves_in_its_window_as_one_row()
    {
        // The stored code's Id is given to the document line, so the receipt line's editor can
        // show that code.
        await using var ctx = await FinanceContext.Start();
        var ka = await ctx.Store("kaesodon", new { KA = "0311", AnalitikiPerigrafi = "Τέλη καθαριότητας" });
        var debtor = await ctx.Store("ofeiletes", new { Kodikos = "Κ-7", AFM = "099999999", Eponymia = "Καφενείο Η Πλατεία" });
        await ctx.Store("triplotipa", new
        {
            OfeilethsId = debtor["Id"], Seira = "ΠΕ", ArithmosTriplotipou = 5, Perigrafi = "Μίσθωση περιπτέρου",
            Eggrafes = new[] { new { KaEsodonId = (int)ka["Id"], KA = "0311", Perigrafi = "Μίσθωμα Μαρτίου", Poso = 100m, SinolikoPoso = 100m } }
        });

        // The receipt is built from the document as in the tests above, up to the line being
        // added.
        var app = ctx.OpenFromHome("/esoda/apodeixeis/0");
        await app.Act(() => app.Find("input[name=OfeiletisWriteEponymia]"), e => e.Change("Πλατεία"));
        app.WaitForAssertion(() => Assert.Equal("Κ-7", app.Find("input[name=OfeiletisWriteKodikos]").GetAttribute("value")), TimeSpan.FromSeconds(30));
        await app.Act(() => app.Find("button[title=Παραστατικό]"), e => e.Click());
        await app.Act(() => app.Find(".k-window tbody input[type=checkbox]"), e => e.Change(true));
        await app.Act(() => app.FindAll(".k-window button").First(b => b.TextContent.Trim() == "Προσθήκη" && !b.HasAttribute("disabled")), e => e.Click());
        // Clicking the row of the taken line opens its editor window.
        await app.Act(() => app.FindAll("tbody tr").First(r => r.TextContent.Contains("Μίσθωμα Μαρτίου")), e => e.Click());
        // The code picker must show 0311, the code the line brought from the document.
        app.WaitForAssertion(() => Assert.Contains("0311", app.Find(".k-window #KaSelect input").GetAttribute("value")), TimeSpan.FromSeconds(30));
        // Typing 1 into ArithmosXreosis fills the field the form requires before it saves.
        await app.Act(() => app.Find(".k-window input[name=ArithmosXreosis]"), e => e.Input("1"));
        // The window's save button is matched by its text, Αποθήκευση.
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Trim() == "Αποθήκευση").Click());

        // The saved number then shows in the row's second cell.
        app.WaitForAssertion(() => Assert.Contains("1", app.FindAll("tbody tr").First(r => r.TextContent.Contains("Μίσθωμα Μαρτίου")).QuerySelectorAll("td")[1].TextContent), TimeSpan.FromSeconds(30));
        // No "απαραίτητο" message may remain, which would mean the window's validation still
        // failed.
        Assert.DoesNotContain("απαραίτητο", app.Find(".k-window").TextContent);
        // Single proves the edit replaced the row instead of adding a second one with the same
        // description.
        Assert.Single(app.FindAll("tbody tr"), r => r.TextContent.Contains("Μίσθωμα Μαρτίου"));
    }

    [Fact]
    public async Task New_oikothen_is_saved_for_the_installation_s_department_and_listed()
    {
        // The employee, series and debtor give the new οίκοθεν what the form needs to save.
        await using var ctx = await FinanceContext.Start();
        await ctx.Store("ypaliloi", new { Onoma = "Ελένη", Epitheto = "Νικολάου" });
        // The series is picked below by its description ΟΙΚ-Α; its SeiraId 8 is not checked.
        await ctx.Store("SeiresOikothen", new { SeiraId = 8, Perigrafi = "ΟΙΚ-Α" });
        await ctx.Store("ofeiletes", new { Kodikos = "Κ-8", AFM = "800123456", Eponymia = "Οικοδομική Θεσσαλίας" });

        var app = ctx.OpenFromHome("/esoda/oikothen/0");
        await app.Pick("SeiraSelect", "ΟΙΚ-Α");
        await app.Act(() => app.Find("input[name=OfeiletisWriteEponymia]"), e => e.Change("Θεσσαλίας"));
        app.WaitForAssertion(() => Assert.Equal("Κ-8", app.Find("input[name=OfeiletisWriteKodikos]").GetAttribute("value")), TimeSpan.FromSeconds(30));
        // The description is also what the list read below waits for.
        await app.Act(() => app.Find("textarea"), e => e.Input("Χρήση πεζοδρομίου"));
        // Two charges added and the second changed before the first save: both are kept.
        foreach (var (opener, text) in new[] { ("button.k-grid-add", "Κάδοι"), ("button.k-grid-add", "Πεζοδρόμιο"), ("tbody tr:nth-child(2) button.k-grid-edit", "Πεζοδρόμιο Μαρτίου") })
        {
            // Each pass opens a row (add, add, then edit of the second row), types into its text
            // input and saves the row; the expected lines are Κάδοι and Πεζοδρόμιο Μαρτίου in that
            // order.
            await app.Act(() => app.Find(opener), e => e.Click());
            await app.Act(() => app.Find("tbody input.k-input[type=text]"), e => e.Change(text));
            await app.Act(() => app.Find("tbody button.k-grid-save"), e => e.Click());
        }
        // The form's save is clicked only after each row's own save, so the οίκοθεν is stored with
        // both lines.
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.GetAttribute("title") == "Αποθήκευση").Click());
        var saved = await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync("api/oikothen"), s => s.Contains("Χρήση πεζοδρομίου"));
        var oikothen = Newtonsoft.Json.Linq.JArray.Parse(saved).Single();
        // TmimaID 1 was never entered on the screen, so it must come from the installation's
        // department.
        Assert.Equal(1, (int)oikothen["TmimaID"]);
        Assert.Equal(["Κάδοι", "Πεζοδρόμιο Μαρτίου"], oikothen["Eggrafes"]!.Select(l => (string)l["Perigrafi"]!));

        // Navigation runs inside the dispatcher; the list must then draw the saved οίκοθεν.
        await app.InvokeAsync(() => ctx.Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>().NavigateTo("/esoda/oikothen"));
        app.WaitForAssertion(() => Assert.Contains("Χρήση πεζοδρομίου", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
    }

    // An οίκοθεν made in the list's window is reloaded by its saved Id once the receipt window of its gear closes.
    [Fact]
    public async Task New_oikothen_in_the_list_s_window_keeps_its_charges_after_its_receipt_window_closes()
    {
        await using var ctx = await FinanceContext.Start();
        await ctx.Store("ypaliloi", new { Onoma = "Ελένη", Epitheto = "Νικολάου" });
        await ctx.Store("SeiresOikothen", new { SeiraId = 8, Perigrafi = "ΟΙΚ-Α" });
        await ctx.Store("ofeiletes", new { Kodikos = "Κ-8", AFM = "800123456", Eponymia = "Οικοδομική Θεσσαλίας" });

        // The οίκοθεν is made in the list's own window, opened by Νέο, not on its page.
        var app = ctx.OpenFromHome("/esoda/oikothen");
        await app.Act(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Νέο"), e => e.Click());
        await app.Pick("SeiraSelect", "ΟΙΚ-Α");
        await app.Act(() => app.Find("input[name=OfeiletisWriteEponymia]"), e => e.Change("Θεσσαλίας"));
        app.WaitForAssertion(() => Assert.Equal("Κ-8", app.Find("input[name=OfeiletisWriteKodikos]").GetAttribute("value")), TimeSpan.FromSeconds(30));
        await app.Act(() => app.Find("button.k-grid-add"), e => e.Click());
        await app.Act(() => app.Find("tbody input.k-input[type=text]"), e => e.Change("Κάδοι"));
        await app.Act(() => app.Find("tbody button.k-grid-save"), e => e.Click());
        // The οίκοθεν is saved before its gear action is used.
        await app.InvokeAsync(() => app.Find("button[title=Αποθήκευση]").Click());
        // Έκδοση Απόδειξης is matched by exact text and only without a disabled attribute.
        await app.Act(() => app.FindAll("button.dropdown-item").First(b => b.TextContent == "Έκδοση Απόδειξης" && !b.HasAttribute("disabled")), e => e.Click());
        // The receipt window opens over the οίκοθεν's, so the last .k-window is the receipt's and
        // must show the charge Κάδοι.
        app.WaitForAssertion(() => Assert.Contains("Κάδοι", app.FindAll(".k-window").Last().QuerySelector("tbody")!.TextContent), TimeSpan.FromSeconds(30));
        // Closing the receipt window returns to the οίκοθεν window underneath.
        await app.InvokeAsync(() => app.FindAll(".k-window").Last().QuerySelector("button[title=Close]")!.Click());

        // Exactly one window must remain, the οίκοθεν's, still holding Κάδοι after it is reloaded
        // by its saved Id.
        app.WaitForAssertion(() =>
        {
            Assert.Single(app.FindAll(".k-window"));
            Assert.Contains("Κάδοι", app.Find(".k-window tbody").TextContent);
        }, TimeSpan.FromSeconds(30));
    }

    [Fact]
    public async Task Document_reopens_with_its_debtor()
    {
        await using var ctx = await FinanceContext.Start();
        // The debtor is stored first; the document below refers to it by its Id only.
        var debtor = await ctx.Store("ofeiletes", new { Kodikos = "Κ-9", AFM = "800123456", Eponymia = "Κάμπινγκ Ακτή" });
        // Stored as the document's save sends it: the debtor by its id only.
        var stored = await ctx.Store("triplotipa", new { SeiraId = 1, EidosParastatikouId = 1, HmerominiaEkdosis = new DateTime(2026, 3, 2), OfeilethsId = debtor["Id"], EinaiEgkyro = true, Perigrafi = "Μίσθωση" });

        // The document's page is opened by its stored Id.
        var app = ctx.OpenFromHome($"/esoda/parastatikaesodwn/{stored["Id"]}");

        // All three debtor fields can fill only once the debtor is fetched by the document's
        // OfeilethsId.
        app.WaitForAssertion(() => Assert.Equal("Κ-9", app.Find("input[name=OfeiletisWriteKodikos]").GetAttribute("value")), TimeSpan.FromSeconds(30));
        Assert.Equal("800123456", app.Find("input[name=OfeiletisWriteAfm]").GetAttribute("value"));
        Assert.Equal("Κάμπινγκ Ακτή", app.Find("input[name=OfeiletisWriteEponymia]").GetAttribute("value"));
    }

    [Fact]
    public async Task New_grammatio_offers_the_stored_series_and_reasons()
    {
        await using var ctx = await FinanceContext.Start();
        // Series and reason are stored so the new γραμμάτιο's two pickers have options; a stored
        // γραμμάτιο is added as well.
        await ctx.Store("SeiresGrammatiou", new { Perigrafi = "ΓΡ-Α" });
        await ctx.Store("AitiologiesGrammatiou", new { Perigrafi = "Είσπραξη τιμολογίων" });
        await ctx.Store("grammatia", new { Perigrafi = "Είσπραξη μισθωμάτων", EinaiEgkyro = true });

        var app = ctx.OpenFromHome("/esoda/grammatia/0");
        // Pick chooses by the shown text inside the picker named by the id, here SeiraId and then
        // AitiologiaId.
        await app.Pick("SeiraId", "ΓΡ-Α");
        await app.Pick("AitiologiaId", "Είσπραξη τιμολογίων");

        // The series input must hold the picked description once both picks are done.
        Assert.Equal("ΓΡ-Α", app.Find("#SeiraId input").GetAttribute("value"));
    }

    // A new grammatio without a debtor takes the debtor of the document whose charges are added, shows it in
    // its debtor panel, and is saved with it.
    [Fact]
    public async Task New_grammatio_takes_the_debtor_of_the_added_charges()
    {
        await using var ctx = await FinanceContext.Start();
        // The helper returns the rendered app and the stored debtor, with the document's charge
        // already added.
        var (app, debtor) = await AddDocumentChargesToNewGrammatio(ctx);
        // The γραμμάτιο had no debtor, so its debtor panel fills from the document whose charge
        // was added.
        app.WaitForAssertion(() => Assert.Equal("Καφενείο Η Πλατεία", app.Find("input[name=OfeiletisWriteEponymia]").GetAttribute("value")), TimeSpan.FromSeconds(30));
        await app.InvokeAsync(() => app.Find("button[title=Αποθήκευση]").Click());

        var saved = await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync("api/grammatia"), s => s.Contains("Μίσθωμα Μαρτίου"));
        // The stored γραμμάτιο keeps the debtor under OfeilethsID; both sides are read as numbers
        // so the stored form of the Id does not matter.
        Assert.Equal((long)debtor["Id"], (long?)Newtonsoft.Json.Linq.JArray.Parse(saved).Single()["OfeilethsID"]);
    }

    // The charges of a new grammatio deleted all together are offered again by the documents' picker.
    [Fact]
    public async Task Grammatio_charges_deleted_all_together_are_offered_again()
    {
        await using var ctx = await FinanceContext.Start();
        // Only the app is needed here; the debtor is discarded.
        var (app, _) = await AddDocumentChargesToNewGrammatio(ctx);
        // Deleting all lines at once must free the document for the picker again.
        await app.Act(() => app.Find("button[title='Διαγραφή όλων']"), e => e.Click());
        await app.Act(() => app.Find("button[title=Παραστατικά]"), e => e.Click());

        // A checkbox row in the reopened picker shows the document is offered again.
        app.WaitForAssertion(() => Assert.NotNull(app.Find(".k-window tbody input[type=checkbox]")), TimeSpan.FromSeconds(30));
    }

    // A grammatio whose save or cancel the server does not answer stays on its page with what was entered.
    [Theory]
    [InlineData("Αποθήκευση")]
    [InlineData("Ακύρωση απλή")]
    [InlineData("Ακύρωση με έκδοση ακυρωτικού")]
    public async Task Grammatio_keeps_what_was_entered_when_the_server_does_not_answer(string action)
    {
        await using var ctx = await FinanceContext.Start();
        // A stored γραμμάτιο is opened and its description changed without saving.
        var stored = await ctx.Store("grammatia", new { Perigrafi = "Είσπραξη μισθωμάτων", EinaiEgkyro = true });
        var app = ctx.OpenFromHome($"/esoda/grammatia/{stored["Id"]}");
        await app.Act(() => app.Find("textarea[name=Perigrafi]"), e => e.Input("Είσπραξη τελών"));

        // Disposing the back end's test server leaves the app's next requests without an answer.
        Microsoft.AspNetCore.TestHost.HostBuilderTestServerExtensions.GetTestServer(ctx.BackEnd).Dispose();
        // Αποθήκευση is matched by its title and the two cancels by their text, so one selector
        // serves all three cases.
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.GetAttribute("title") == action || b.TextContent.Trim() == action).Click());

        // An error must show, and the description must still hold what was typed, not the stored
        // text.
        app.WaitForAssertion(() => Assert.Contains("Σφάλμα", app.Markup), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => Assert.Equal("Είσπραξη τελών", app.Find("textarea[name=Perigrafi]").GetAttribute("value")), TimeSpan.FromSeconds(30));
    }

    // Each line editor opens with its revenue-code (Κ.Α.) picker: a document's, a triplicate's
    // (new ones are of direct collection, as the options say) and a receipt line's.
    [Theory]
    [InlineData("/esoda/parastatikaesodwn/0", "button", "Προσθήκη")]
    [InlineData("/esoda/triplotipa/0", "button", "Προσθήκη εγγραφής")]
    [InlineData("/esoda/apodeixeis/{id}", "tbody tr", "Τέλος πεζοδρομίου")]
    public async Task Line_editor_opens_with_its_revenue_code_picker(string route, string opener, string text)
    {
        // The code stored here, 0452, is the one the receipt line already carries.
        await using var ctx = await FinanceContext.Start();
        await ctx.Store("kaesodon", new { KA = "0452", AnalitikiPerigrafi = "Τέλη ύδρευσης" });
        // The receipt is used only by the third case, whose route has {id}.
        var receipt = await StoreReceipt(ctx);

        // Replace puts the receipt's Id into the third route; the first two have no {id} and stay
        // as they are.
        var app = ctx.OpenFromHome(route.Replace("{id}", receipt["Id"].ToString()));
        // Buttons must match their text exactly, while the receipt's row needs only to contain the
        // line's description.
        await app.Act(() => app.FindAll(opener).First(e => opener == "button" ? e.TextContent.Trim() == text : e.TextContent.Contains(text)), e => e.Click());

        // Each editor window must hold the KaSelect picker.
        app.WaitForAssertion(() => Assert.NotNull(app.Find(".k-window #KaSelect")), TimeSpan.FromSeconds(30));
    }

    // A triplicate's line window adds two lines and changes the second, not yet saved, through its own buttons, and the save keeps each.
    [Fact]
    public async Task Triplicate_line_window_changes_and_adds_lines_that_the_save_keeps()
    {
        await using var ctx = await FinanceContext.Start();
        // OfeilethsId 7 names no stored debtor; only the lines are checked.
        var stored = await ctx.Store("triplotipa", new { AforaId = 3, OfeilethsId = 7, HmerominiaEkdosis = new DateTime(2026, 3, 2), EinaiEgkyro = true });

        var app = ctx.OpenFromHome($"/esoda/triplotipa/{stored["Id"]}");
        var add = "button[title='Προσθήκη εγγραφής']";
        // Two lines are added through Προσθήκη, then the second, not yet saved, is changed through
        // Ενημέρωση.
        foreach (var (opener, text, button) in new[] { (add, "Τέλος ύδρευσης", "Προσθήκη"), (add, "Τέλος καθαριότητας", "Προσθήκη"), ("tbody tr:nth-child(2) button.k-grid-edit", "Τέλος καθαριότητας Μαρτίου", "Ενημέρωση") })
        {
            await app.Act(() => app.Find(opener), e => e.Click());
            // The description input is found through its Περιγραφή label in the edit window.
            await app.Act(() => app.FindAll(".k-grid-edit-window label").First(l => l.TextContent == "Περιγραφή").ParentElement!.QuerySelector("input")!, e => e.Input(text));
            await app.Act(() => app.FindAll(".k-grid-edit-window button").First(b => b.TextContent == button), e => e.Click());
        }
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.GetAttribute("title") == "Αποθήκευση").Click());

        // The triplicate is read at api/triplotipa/{id} until the changed line's text appears.
        var saved = await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync($"api/triplotipa/{stored["Id"]}"), s => s.Contains("Μαρτίου"));
        // The lines must come back in order, the second holding its changed text, with no extra
        // line added by the edit.
        Assert.Equal(["Τέλος ύδρευσης", "Τέλος καθαριότητας Μαρτίου"], Newtonsoft.Json.Linq.JObject.Parse(saved)["Eggrafes"]!.Select(l => (string)l["Perigrafi"]!));
    }

    // A triplicate whose cancel the server does not answer stays on its page with its lines.
    [Theory]
    [InlineData("Ακύρωση απλή")]
    [InlineData("Ακύρωση με εκδοση ακυρωτικού")]
    public async Task Triplicate_stays_on_its_page_when_the_server_does_not_answer_its_cancel(string action)
    {
        // The triplicate carries one stored line, which must still show after the failed cancel.
        await using var ctx = await FinanceContext.Start();
        var stored = await ctx.Store("triplotipa", new { AforaId = 3, OfeilethsId = 7, HmerominiaEkdosis = new DateTime(2026, 3, 2), EinaiEgkyro = true,
            Eggrafes = new[] { new { Perigrafi = "Τέλος ύδρευσης", Poso = 10m, SinolikoPoso = 10m } } });
        var app = ctx.OpenFromHome($"/esoda/triplotipa/{stored["Id"]}");
        // Waiting for the line first keeps the test from stopping the server before the page has
        // loaded.
        app.WaitForAssertion(() => Assert.Contains("Τέλος ύδρευσης", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));

        // Disposing the test server leaves the cancel request unanswered.
        Microsoft.AspNetCore.TestHost.HostBuilderTestServerExtensions.GetTestServer(ctx.BackEnd).Dispose();
        // ClickAsync is awaited inside InvokeAsync, so the handler has finished when the checks
        // below run without waiting.
        await app.InvokeAsync(() => app.FindAll("button.dropdown-item").First(b => b.TextContent.Trim() == action).ClickAsync(new()));

        // An error must show while the triplicate's line stays on the page.
        Assert.Contains("Σφάλμα", app.Markup);
        Assert.Contains("Τέλος ύδρευσης", app.Find("tbody").TextContent);
    }

    // A new triplicate saved and then its voucher window opened and closed is reloaded by its saved Id:
    // its lines and its stored description come back, not a blank triplicate.
    [Fact]
    public async Task New_triplicate_is_reloaded_as_saved_after_its_voucher_window_closes()
    {
        await using var ctx = await FinanceContext.Start();

        // Id 0 opens a new triplicate.
        var app = ctx.OpenFromHome("/esoda/triplotipa/0");
        await app.Act(() => app.Find("button[title='Προσθήκη εγγραφής']"), e => e.Click());
        await app.Act(() => app.FindAll(".k-grid-edit-window label").First(l => l.TextContent == "Περιγραφή").ParentElement!.QuerySelector("input")!, e => e.Input("Τέλος ύδρευσης"));
        await app.Act(() => app.FindAll(".k-grid-edit-window button").First(b => b.TextContent == "Προσθήκη"), e => e.Click());
        // This description is the one saved, and the one expected after the reload.
        await app.Act(() => app.Find("textarea[name=Perigrafi]"), e => e.Input("Τέλη Μαρτίου"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.GetAttribute("title") == "Αποθήκευση").Click());
        // Waiting for the stored line ensures the triplicate is saved before its description
        // changes again.
        await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync("api/triplotipa"), s => s.Contains("Τέλος ύδρευσης"));
        // This change to Απριλίου is never saved, so the reload must drop it.
        await app.Act(() => app.Find("textarea[name=Perigrafi]"), e => e.Input("Τέλη Απριλίου"));
        // The γραμμάτιο action opens a window that is closed at once below.
        await app.Act(() => app.FindAll("button.dropdown-item").First(b => b.TextContent.Trim() == "Δημιουργία γραμματίου"), e => e.Click());
        // The last .k-window is the γραμμάτιο's, closed by its Close button.
        await app.InvokeAsync(() => app.FindAll(".k-window").Last().QuerySelector("button[title=Close]")!.Click());

        // After the close the page reloads by the saved Id: the description returns to Μαρτίου and
        // the line is still drawn.
        app.WaitForAssertion(() =>
        {
            Assert.Equal("Τέλη Μαρτίου", app.Find("textarea[name=Perigrafi]").GetAttribute("value"));
            Assert.Contains("Τέλος ύδρευσης", app.Find("tbody").TextContent);
        }, TimeSpan.FromSeconds(30));
    }

    // A saved receipt cancelled either way stays on its page, drawn cancelled with its lines, as the
    // stand-in answers it from the stored receipt; the store keeps its lines and its issue date.
    [Theory]
    [InlineData("Ακύρωση Απλή")]
    [InlineData("Ακύρωση με Ακυρωτικό")]
    public async Task Receipt_cancelled_stays_on_its_page_with_its_lines(string action)
    {
        await using var ctx = await FinanceContext.Start();
        // StoreReceipt gives a receipt issued on 1 March 2026 with the one line Τέλος πεζοδρομίου.
        var receipt = await StoreReceipt(ctx);

        var app = ctx.OpenFromHome($"/esoda/apodeixeis/{receipt["Id"]}");
        // Each InlineData chooses one of the two cancel actions from the menu.
        await app.Act(() => app.FindAll("button.dropdown-item").First(b => b.TextContent.Trim() == action), e => e.Click());
        // A reason is typed into the cancel window before it is saved.
        await app.Act(() => app.Find(".k-window textarea"), e => e.Input("Λάθος οφειλέτης"));
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Αποθήκευση")).Click());

        app.WaitForAssertion(() =>
        {
            // Άκυρωμένη shows that the page is drawn cancelled, while its line must stay in the
            // table.
            Assert.Contains("Άκυρωμένη", app.Markup);
            Assert.Contains("Τέλος πεζοδρομίου", app.Find("tbody").TextContent);
        }, TimeSpan.FromSeconds(30));
        // The store must keep the line and the issue date that StoreReceipt set.
        var stored = await ctx.BackEndClient.GetStringAsync($"api/apodeixeisesodon/GetByID/{receipt["Id"]}");
        Assert.Contains("Τέλος πεζοδρομίου", stored);
        Assert.Contains("2026-03-01", stored);
    }

    // A saved receipt's remittance date (a bare date sent for its id) is stored on it, and the page stays on the
    // receipt with its lines, the date shown when the action is opened again.
    [Fact]
    public async Task Receipt_remittance_date_is_stored_and_shown_again_with_its_lines()
    {
        await using var ctx = await FinanceContext.Start();
        var receipt = await StoreReceipt(ctx);

        var app = ctx.OpenFromHome($"/esoda/apodeixeis/{receipt["Id"]}");
        await app.Act(() => app.FindAll("button.dropdown-item").First(b => b.TextContent.Trim() == "Ημ. Απόδοσης"), e => e.Click());
        // The date input takes a bare date, with no time.
        await app.Act(() => app.Find(".k-window input[type=date]"), e => e.Change("2026-03-05"));
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Αποθήκευση")).Click());

        app.WaitForAssertion(() =>
        {
            // The window closes on a successful save, and the page keeps the receipt's line.
            Assert.Empty(app.FindAll(".k-window"));
            Assert.Contains("Τέλος πεζοδρομίου", app.Find("tbody").TextContent);
        }, TimeSpan.FromSeconds(30));
        // Reopening the action must show the stored date again.
        await app.Act(() => app.FindAll("button.dropdown-item").First(b => b.TextContent.Trim() == "Ημ. Απόδοσης"), e => e.Click());
        app.WaitForAssertion(() => Assert.Equal("2026-03-05", app.Find(".k-window input[type=date]").GetAttribute("value")), TimeSpan.FromSeconds(30));
        var stored = await ctx.BackEndClient.GetStringAsync($"api/apodeixeisesodon/GetByID/{receipt["Id"]}");
        // The check matches only the date at the start of the stored value, whatever time follows
        // it.
        Assert.Contains("\"HmerominiaApodosis\":\"2026-03-05", stored);
        Assert.Contains("Τέλος πεζοδρομίου", stored);
    }

    /// <summary>
    /// A saved receipt of one line (Τέλος πεζοδρομίου, 50), issued on 1 March 2026.
    /// </summary>
    // A new grammatio with the charge of a stored document of a stored debtor added through the documents' picker.
    private static async Task<(IRenderedComponent<FenraRo.Finance.FrontEnd.App> App, Newtonsoft.Json.Linq.JObject Debtor)> AddDocumentChargesToNewGrammatio(FinanceContext ctx)
    {
        // The document's line carries KaEsodonId 5 and a null XreosiId; no code with that Id is
        // stored.
        var debtor = await ctx.Store("ofeiletes", new { Kodikos = "Κ-7", AFM = "099999999", Eponymia = "Καφενείο Η Πλατεία" });
        await ctx.Store("triplotipa", new
        {
            OfeilethsId = debtor["Id"], Seira = "ΠΕ", ArithmosTriplotipou = 5, HmerominiaEkdosis = new DateTime(2026, 3, 1), Perigrafi = "Μίσθωση περιπτέρου",
            Eggrafes = new[] { new { KaEsodonId = 5, KA = "0311", Perigrafi = "Μίσθωμα Μαρτίου", Poso = 100m, SinolikoPoso = 100m, XreosiId = (long?)null } }
        });

        // A new γραμμάτιο with no debtor, whose Παραστατικά picker lists the stored document.
        var app = ctx.OpenFromHome("/esoda/grammatia/0");
        await app.Act(() => app.Find("button[title=Παραστατικά]"), e => e.Click());
        await app.Act(() => app.Find(".k-window tbody input[type=checkbox]"), e => e.Change(true));
        // Προσθήκη is matched only without a disabled attribute, once the row is ticked.
        await app.Act(() => app.FindAll(".k-window button").First(b => b.TextContent.Trim() == "Προσθήκη" && !b.HasAttribute("disabled")), e => e.Click());
        // The helper returns only after the charge is drawn, so callers start from a γραμμάτιο
        // holding it.
        app.WaitForAssertion(() => Assert.Contains("Μίσθωμα Μαρτίου", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
        return (app, debtor);
    }

    /// <summary>
    /// HmeromhniaEkdosis sets the issue date 2026-03-01 that the cancel test finds in the store;
    /// OfeilethsId 7 names no stored debtor.
    /// </summary>
    private static Task<Newtonsoft.Json.Linq.JObject> StoreReceipt(FinanceContext ctx) => ctx.Store("apodeixeisesodon", new
    {
        SeiraId = 1, AA = 3, HmeromhniaEkdosis = new DateTime(2026, 3, 1), EidosApodeixhsID = 2, YpalilosID = 1, TroposEispraxhsID = 1, EinaiEgkyro = true,
        OfeilethsId = 7, Aitiologia = "Τέλη", Eggrafes = new[] { new { Id = 0, KA = "0452", Perigrafi = "Τέλος πεζοδρομίου", Poso = 50m, SinolikoPoso = 50m } }
    });
}
