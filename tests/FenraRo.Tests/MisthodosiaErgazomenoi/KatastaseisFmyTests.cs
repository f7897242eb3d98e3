/*
 * Tests the FMY statement screens: the list, creating a statement, its actions menu and its
 * employees tab, plus the colour the statement header takes for each calculation state. The
 * rendered tests seed data with ctx.Store, render the app at a route, act through bUnit inside
 * InvokeAsync or WaitForAssertion, and read the back end to check what was stored. The theory
 * calls KatastasiFmyDetail's colour method directly.
 */
using Bunit;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.KatastaseisFmy;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.Tests.HrisApp;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenraRo.Tests.MisthodosiaErgazomenoi;

/// <summary>
/// The FMY (payroll tax) statements: the list, a new statement and its employees.
/// </summary>
public class KatastaseisFmyTests
{
    [Fact]
    public async Task The_list_shows_the_stored_statements_and_a_new_statement_is_saved_in_editing()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("KatastasiFmy", new { Etos = 2023, EidosArcheiouFmy = EidosArcheiouFmy.VevaiosiEisodimaton, PeriodosKatastasisFmy = PeriodosKatastasisFmy.Etisia, KatastasiYpologismou = 3 });

        var list = ctx.RenderApp("/m/KatastaseisFmy");
        list.WaitForAssertion(() => Assert.Contains("2023", list.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
        // The list must show the file kind's description text, not its enum value.
        Assert.Contains("Βεβαίωση εισοδημάτων από μερίσματα", list.Find("tbody").TextContent);

        var form = ctx.RenderApp("/m/KatastaseisFmy/Create");
        form.WaitForAssertion(() => Assert.Contains("ΔΗΜΙΟΥΡΓΙΑ", form.Markup), TimeSpan.FromSeconds(30));
        // The create button stores the statement; the form then offers the save button, showing it
        // now edits a stored statement.
        await form.InvokeAsync(() => form.FindAll("button").First(b => b.TextContent.Trim() == "ΔΗΜΙΟΥΡΓΙΑ").Click());

        form.WaitForAssertion(() => Assert.Contains("ΑΠΟΘΗΚΕΥΣΗ", form.Markup), TimeSpan.FromSeconds(30));
        var stored = JArray.Parse(await ctx.BackEndClient.GetStringAsync("api/KatastasiFmy/GetAll"));
        // Last is the statement just created, since the seeded one was stored first; its state
        // must be the editing one.
        Assert.Equal((int)KatastasiYpologismouMisthodosias.SeEpexergasia, (int)stored.Last["KatastasiYpologismou"]);
    }

    [Fact]
    public async Task A_new_statement_once_saved_offers_its_email_action()
    {
        await using var ctx = await HrisContext.Start();
        var form = ctx.RenderApp("/m/KatastaseisFmy/Create");
        form.WaitForAssertion(() => Assert.Contains("ΔΗΜΙΟΥΡΓΙΑ", form.Markup), TimeSpan.FromSeconds(30));
        await form.InvokeAsync(() => form.FindAll("button").First(b => b.TextContent.Trim() == "ΔΗΜΙΟΥΡΓΙΑ").Click());
        form.WaitForAssertion(() => Assert.Contains("ΑΠΟΘΗΚΕΥΣΗ", form.Markup), TimeSpan.FromSeconds(30));

        // The actions menu opens on mouse enter, so that event is raised on it, retried until the
        // menu item has rendered.
        form.WaitForAssertion(() => form.FindAll("li.k-menu-item").First(b => b.TextContent.Trim() == "ΕΝΕΡΓΕΙΕΣ").TriggerEvent("onmouseenter", new MouseEventArgs()), TimeSpan.FromSeconds(30));
        form.WaitForAssertion(() => Assert.Contains(form.FindAll("button"), b => b.TextContent.Contains("Αποστολή Email Βεβαιώσεις ΦΜΥ")), TimeSpan.FromSeconds(30));
    }

    [Fact]
    public async Task The_statement_lists_its_employees_from_their_own_store()
    {
        await using var ctx = await HrisContext.Start();
        var statement = await ctx.Store("KatastasiFmy", new { Etos = 2024, EidosArcheiouFmy = 1, PeriodosKatastasisFmy = 2, KatastasiYpologismou = 7 });
        // ErgazomenosId 7 matches no stored employee, so the surname in the tab can only come from
        // the statement's own employee row.
        await ctx.Store("KatastasiFmyErgazomenos", new { KatastasiFmyId = (int)statement["Id"], ErgazomenosId = 7, Eponimo = "Παπαδόπουλος", Afm = "123456789" });

        var app = ctx.RenderApp($"/m/KatastaseisFmy/{statement["Id"]}");
        app.WaitForAssertion(() => Assert.Contains("Εργαζόμενοι", app.Markup), TimeSpan.FromSeconds(30));
        await app.InvokeAsync(() => app.FindAll(".k-tabstrip-items .k-link").First(t => t.TextContent.Contains("Εργαζόμενοι")).Click());

        app.WaitForAssertion(() => Assert.Contains("Παπαδόπουλος", app.Find(".k-tabstrip-content").TextContent), TimeSpan.FromSeconds(30));
    }

    [Theory]
    [InlineData(KatastasiYpologismouMisthodosias.SeEpexergasia, "primary")]
    [InlineData(KatastasiYpologismouMisthodosias.SeYpologismo, "secondary")]
    [InlineData(KatastasiYpologismouMisthodosias.Sfalma, "danger")]
    [InlineData(KatastasiYpologismouMisthodosias.Oloklirothike, "success")]
    [InlineData(KatastasiYpologismouMisthodosias.Kleidomenos, "grey darken-1")]
    [InlineData(null, "info")]
    public void The_statement_header_takes_the_colour_of_its_state(KatastasiYpologismouMisthodosias? state, string colour)
    {
        // Each state maps to its colour class, and a missing state falls back to info.
        Assert.Equal(colour, KatastasiFmyDetail.KatastasiYpologismouMisthodosiasToColor(state));
    }
}
