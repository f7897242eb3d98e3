/*
 * Seeds templates, kinds and item templates through the test context, then drives the template
 * screens. The widgets are worked by click, focus, mouse down and checkbox change events. Each
 * step that depends on a previous load is wrapped in WaitForAssertion so it retries on later
 * renders. Results are checked in the markup, and where storage matters, through the back end's
 * GetAll or by rendering the same route a second time.
 */
using Bunit;
using FenraRo.Tests.HrisApp;
using Xunit;

namespace FenraRo.Tests.MisthodosiaErgazomenoi;

/// <summary>
/// The list of payroll templates, and a template's kinds of payroll.
/// </summary>
public class ProtypaMisthodosiasTests
{
    /// <summary>
    /// Every wait in the class shares this limit. WaitForAssertion reruns its lambda on each render
    /// until it passes without throwing or the limit runs out.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    [Fact]
    public async Task The_list_shows_the_stored_templates_and_deletes_the_one_confirmed()
    {
        await using var ctx = await HrisContext.Start();
        // The first template is kept so its description can be shown to survive the other's
        // delete.
        var kept = await ctx.Store("ProtypoMisthodosias", new { KodikosTaldevel = "ΠΜ-1", Perigrafi = "Τακτικοί υπάλληλοι" });
        await ctx.Store("ProtypoMisthodosias", new { KodikosTaldevel = "ΠΜ-2", Perigrafi = "Ωρομίσθιοι" });

        var app = ctx.RenderApp("/Diaxeirisi/ProtypaMisthodosias");
        app.WaitForAssertion(() => Assert.Contains("Ωρομίσθιοι", app.Markup), TimeSpan.FromSeconds(30));
        Assert.Contains("Τακτικοί υπάλληλοι", app.Markup);

        // The row is picked by its text, and Single fails if that text shows in more than one row.
        // Its outline-danger button starts the delete.
        await app.InvokeAsync(() => app.FindAll("tr").Single(r => r.TextContent.Contains("Ωρομίσθιοι")).QuerySelector("button.btn-outline-danger").Click());
        // The delete waits for a confirmation; the first button whose trimmed text is the yes
        // label gives it.
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Ναι").Click());

        app.WaitForAssertion(() => Assert.DoesNotContain("Ωρομίσθιοι", app.Markup), TimeSpan.FromSeconds(30));
        // Reading GetAll shows the delete reached storage and not only the grid; the kept template
        // must still be there.
        var stored = await ctx.BackEndClient.GetStringAsync("api/ProtypoMisthodosias/GetAll");
        Assert.DoesNotContain("Ωρομίσθιοι", stored);
        Assert.Contains((string)kept["Perigrafi"], stored);
    }

    [Fact]
    public async Task A_kind_saved_in_a_template_is_there_with_its_items_when_the_template_is_opened_again()
    {
        await using var ctx = await HrisContext.Start();
        // Only a description is set; the route below is built from the Id the store returned.
        var template = await ctx.Store("ProtypoMisthodosias", new { Perigrafi = "Τακτικοί υπάλληλοι" });
        await ctx.Store("EidosMisthodosias", new { Perigrafi = "Τακτική μισθοδοσία" });
        // A single item template of group type 1 means the items window lists one row, which the
        // lone checkbox step below relies on.
        await ctx.Store("StoicheioMisthodosiasProtypo", new { AAEmfanisis = "01", Onoma = "Βασικός Μισθός", Syntomografia = "ΒΑΣΙΚΟΣ", TyposOmadasStoicheiouMisthodosias = 1 });
        var route = $"/Diaxeirisi/ProtypaMisthodosias/{template["Id"]}";
        var app = ctx.RenderApp(route);

        // The click is retried inside WaitForAssertion because the button only exists once the
        // template page has loaded.
        app.WaitForAssertion(() => app.FindAll("button").Single(b => b.TextContent.Contains("Προσθήκη Είδους Μισθοδοσίας")).Click(), Wait);
        // Focusing the kind's input opens its list. The entry is then picked with a mouse down, as
        // every combobox in these tests is.
        app.WaitForAssertion(() => app.FindAll("label").Single(l => l.TextContent.StartsWith("Είδος Μισθοδοσίας")).ParentElement!.QuerySelector("input")!.Focus(), Wait);
        app.WaitForAssertion(() => app.FindAll("li").First(li => li.TextContent == "Τακτική μισθοδοσία").MouseDown(), Wait);
        // Last takes the final matching button in document order, the one in the window just
        // opened, rather than an earlier button with the same word.
        await app.InvokeAsync(() => app.FindAll("button").Last(b => b.TextContent.Contains("Δημιουργία")).Click());
        // The saved kind appears as the template's tab, titled with the kind's description.
        app.WaitForAssertion(() => Assert.Equal("Τακτική μισθοδοσία", app.Find(".k-tabstrip-items .k-link").TextContent), Wait);
        app.WaitForAssertion(() => app.FindAll("button").Single(b => b.TextContent.Contains("Προσθήκη Στοιχείων")).Click(), Wait);
        // Find takes the first checkbox in the window's rows, the only item template stored.
        app.WaitForAssertion(() => app.Find(".k-window tbody tr input[type=checkbox]").Change(true), Wait);
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Εισαγωγή")).Click());
        // Last again picks the most recent save button; the success message below is the sign the
        // kind and its items were stored.
        await app.InvokeAsync(() => app.FindAll("button").Last(b => b.TextContent.Contains("Αποθήκευση")).Click());
        app.WaitForAssertion(() => Assert.Contains("Η αποθήκευση του Είδους Μισθοδοσίας ολοκληρώθηκε!", app.Markup), Wait);

        // A fresh render of the same route loads from the back end again, so the item's short name
        // in the tab proves it was stored rather than kept in page state.
        var again = ctx.RenderApp(route);
        again.WaitForAssertion(() => Assert.Contains("ΒΑΣΙΚΟΣ", again.Find(".k-tabstrip-content tbody").TextContent), Wait);
        again.WaitForAssertion(() => Assert.Equal("Τακτική μισθοδοσία", again.Find(".k-tabstrip-items .k-link").TextContent), Wait);
    }

    [Fact]
    public async Task A_new_item_deleted_before_the_kind_is_saved_is_the_one_clicked()
    {
        await using var ctx = await HrisContext.Start();
        var template = await ctx.Store("ProtypoMisthodosias", new { Perigrafi = "Τακτικοί υπάλληλοι" });
        await ctx.Store("EidosMisthodosias", new { Perigrafi = "Τακτική μισθοδοσία" });
        await ctx.Store("StoicheioMisthodosiasProtypo", new { AAEmfanisis = "01", Onoma = "Βασικός Μισθός", Syntomografia = "ΒΑΣΙΚΟΣ", TyposOmadasStoicheiouMisthodosias = 1 });
        // Two items are stored so the delete can be shown to remove the clicked row rather than
        // one chosen by position.
        await ctx.Store("StoicheioMisthodosiasProtypo", new { AAEmfanisis = "02", Onoma = "Επίδομα Θέσης", Syntomografia = "ΘΕΣΗΣ", TyposOmadasStoicheiouMisthodosias = 1 });
        var app = ctx.RenderApp($"/Diaxeirisi/ProtypaMisthodosias/{template["Id"]}");

        app.WaitForAssertion(() => app.FindAll("button").Single(b => b.TextContent.Contains("Προσθήκη Είδους Μισθοδοσίας")).Click(), Wait);
        app.WaitForAssertion(() => app.FindAll("label").Single(l => l.TextContent.StartsWith("Είδος Μισθοδοσίας")).ParentElement!.QuerySelector("input")!.Focus(), Wait);
        app.WaitForAssertion(() => app.FindAll("li").First(li => li.TextContent == "Τακτική μισθοδοσία").MouseDown(), Wait);
        await app.InvokeAsync(() => app.FindAll("button").Last(b => b.TextContent.Contains("Δημιουργία")).Click());
        app.WaitForAssertion(() => Assert.Equal("Τακτική μισθοδοσία", app.Find(".k-tabstrip-items .k-link").TextContent), Wait);
        app.WaitForAssertion(() => app.FindAll("button").Single(b => b.TextContent.Contains("Προσθήκη Στοιχείων")).Click(), Wait);
        // Both rows must be present before they are ticked by index, or the indexing below would
        // run against a list still loading.
        app.WaitForAssertion(() => Assert.Equal(2, app.FindAll(".k-window tbody tr input[type=checkbox]").Count), Wait);
        await app.InvokeAsync(() => app.FindAll(".k-window tbody tr input[type=checkbox]")[0].Change(true));
        await app.InvokeAsync(() => app.FindAll(".k-window tbody tr input[type=checkbox]")[1].Change(true));
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Εισαγωγή")).Click());
        // The row is chosen by the second item's short name, and its outline-danger button removes
        // it while the kind is still unsaved.
        app.WaitForAssertion(() => app.FindAll(".k-tabstrip-content tbody tr").Single(r => r.TextContent.Contains("ΘΕΣΗΣ")).QuerySelector("button.btn-outline-danger")!.Click(), Wait);

        app.WaitForAssertion(() => Assert.DoesNotContain("ΘΕΣΗΣ", app.Find(".k-tabstrip-content tbody").TextContent), Wait);
        // The other item must stay, so exactly the clicked row went.
        Assert.Contains("ΒΑΣΙΚΟΣ", app.Find(".k-tabstrip-content tbody").TextContent);
    }
}
