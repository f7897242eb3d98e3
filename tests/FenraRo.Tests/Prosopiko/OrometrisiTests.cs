/*
 * Drives the time-keeping screens through bUnit and checks results both in the rendered markup and
 * through the back end's HTTP API, alongside direct tests of the punch-sequence rule and the
 * worked-day view model. UI tests seed records with ctx.Store, open a route, and use
 * WaitForAssertion because screens load and rerender asynchronously. A click only starts a save,
 * so saves are confirmed by polling the back end with WaitFor. Web punch tests set the app user's
 * employee id after opening the root route and before navigating, so the punch page loads with
 * that id.
 */
using Bunit;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.Tests.HrisApp;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenraRo.Tests.Prosopiko;

/// <summary>
/// The time-keeping screens: punches, worked time, web punches and overtime limits.
/// </summary>
public class OrometrisiTests
{
    /// <summary>
    /// Read once when the class is first used, so every stored time and every expected time within
    /// a run is built on the same day.
    /// </summary>
    private static readonly DateTime Today = DateTime.Today;

    [Fact]
    public async Task A_worked_day_opens_from_its_list_and_its_comment_is_saved()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("Ergazomenos", new { Eponimo = "Νικολάου", Onoma = "Ελένη" });
        // The punch carries the stored employee's id, so its list row is expected to show that
        // employee's surname and first name next to card 5555, and kind 1 as Προσέλευση.
        await ctx.Store("Orometrisi/TermatikoEggrafi", new { ArithmosKartas = "5555", ErgazomenosId = (int)ergazomenos["Id"], Ora = Today.AddHours(8), EidosEggrafisOras = 1 });
        var stored = await ctx.Store("Dedoulevmena", new
        {
            ErgazomenosId = 1, ErgazomenosFullPerigrafi = "Παπαδόπουλος Γιάννης", ImerominiaEnarxisErgasias = Today, Katastasi = 4,
            Eisodos = Today.AddHours(8), LeptaProvlepomenisErgasias = 480, DedoulevmenaLepta = 470, Chtypimata = Array.Empty<object>()
        });

        var app = ProsopikoScreens.Open(ctx, "/Chtypimata");
        app.WaitForAssertion(() => Assert.Contains("5555", app.Markup), TimeSpan.FromSeconds(30));
        var row = app.FindAll("tr").Single(r => r.TextContent.Contains("5555")).TextContent;
        Assert.Contains("Νικολάου Ελένη", row);
        Assert.Contains("Προσέλευση", row);

        app.InvokeAsync(() => ctx.Services.GetRequiredService<NavigationManager>().NavigateTo("/Dedoulevmena"));
        // The actions menu's root entry opens its list and runs nothing itself.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Trim() == "ΕΝΕΡΓΕΙΕΣ").Click(), TimeSpan.FromSeconds(30));
        // Opens the edit view of the one stored worked day from the info button in its row.
        app.WaitForAssertion(() => app.Find("td button.btn-outline-info").Click(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => app.Find("textarea").Change("διορθώθηκε"), TimeSpan.FromSeconds(30));
        // Last takes the final matching button in the markup, so if more than one save button is
        // on the page, the later one is pressed.
        app.FindAll("button.btn-primary").Last(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click();

        var id = (int)stored["Id"];
        // Polling GetById until Sxolio holds the typed text proves the save reached the back end.
        await WaitFor(async () => (string)JObject.Parse(await ctx.BackEndClient.GetStringAsync($"api/Dedoulevmena/GetById/{id}"))["Sxolio"] == "διορθώθηκε");
    }

    [Fact]
    public async Task A_web_punch_offers_what_may_follow_the_last_punch_and_stores_the_chosen_one()
    {
        await using var ctx = await HrisContext.Start();
        // The user's own arrival at 08:00 today is the last punch that counts, so it should be the
        // only row of the table and only the kinds allowed after an arrival should be offered.
        await ctx.Store("Orometrisi/TermatikoEggrafi", new { ErgazomenosId = 1, Ora = Today.AddHours(8), EidosEggrafisOras = 1 });
        // Another employee's punch of today and the user's of another day are not the user's punches of today.
        await ctx.Store("Orometrisi/TermatikoEggrafi", new { ErgazomenosId = 2, Ora = Today.AddHours(9), EidosEggrafisOras = 2 });
        await ctx.Store("Orometrisi/TermatikoEggrafi", new { ErgazomenosId = 1, Ora = Today.AddDays(-1).AddHours(17), EidosEggrafisOras = 2 });
        var app = ProsopikoScreens.Open(ctx, "/");
        // The id is set on the shared app state after the root route renders and before
        // navigation, so the punch page loads with employee 1 as the user.
        ctx.Services.GetRequiredService<IProsopikoAppStateService>().User.ErgazomenosId = 1;
        app.InvokeAsync(() => ctx.Services.GetRequiredService<NavigationManager>().NavigateTo("/webchtypimata"));
        app.WaitForAssertion(() => Assert.Contains("Αποχώρηση", app.Markup), TimeSpan.FromSeconds(30));
        // By the sequence rule tested below, an arrival may not follow an arrival, so no large
        // button offers one.
        Assert.DoesNotContain(app.FindAll("button.btn-lg"), b => b.TextContent.Contains("Προσέλευση"));
        Assert.Equal("Προσέλευση", app.FindAll("tbody tr").Single().Children[1].TextContent.Trim());
        app.FindAll("button.btn-lg").Single(b => b.TextContent.Contains("Αποχώρηση")).Click();

        await WaitFor(async () => (await ctx.BackEndClient.GetStringAsync("api/Orometrisi/TermatikoEggrafi/GetAll")).Contains("\"EidosEggrafisOras\":2"));
    }

    [Fact]
    public async Task After_a_second_web_punch_the_buttons_follow_it()
    {
        await using var ctx = await HrisContext.Start();
        var app = ProsopikoScreens.Open(ctx, "/");
        ctx.Services.GetRequiredService<IProsopikoAppStateService>().User.ErgazomenosId = 1;
        app.InvokeAsync(() => ctx.Services.GetRequiredService<NavigationManager>().NavigateTo("/webchtypimata"));

        // With no punches stored the only first choice is arrival; each click is retried until the
        // rerendered page has exactly one matching button.
        foreach (var punch in new[] { "Προσέλευση", "Αποχώρηση" })
            app.WaitForAssertion(() => app.FindAll("button.btn-lg").Single(b => b.TextContent.Contains(punch)).Click(), TimeSpan.FromSeconds(30));

        // After a departure the rule allows only a new arrival, so a single button remains.
        app.WaitForAssertion(() => Assert.Equal("Προσέλευση", app.FindAll("button.btn-lg").Single().TextContent.Trim()), TimeSpan.FromSeconds(30));
    }

    [Fact]
    public async Task The_overtime_limits_of_a_period_are_saved_in_hours_and_minutes()
    {
        await using var ctx = await HrisContext.Start();
        var period = await ctx.Store("Orometrisi/OriaYperorias", new { ErgazomenosId = 1, Eponimo = "Παπαδόπουλος", Apo = new DateTime(2025, 1, 1), Eos = new DateTime(2025, 12, 31) });
        await ctx.Store("Orometrisi/OriaYperoriasAnaEidos", new { ErgazomenosOrioYperoriasId = period["Id"], EidosYperoriasPerigrafi = "Απογευματινή", EidosYperoriasTyposYperorias = 1, LeptaYperorias = 90 });

        var app = ProsopikoScreens.Open(ctx, $"/OriaYperorias/{period["Id"]}");
        // The first numeric box holds the hours of the 90-minute limit (1 h 30 min); setting it to
        // 3 while the 30 minutes stay gives 3 × 60 + 30 = 210, the value expected after the save.
        app.WaitForAssertion(() => app.FindAll(".k-numerictextbox input")[0].Change("3"), TimeSpan.FromSeconds(30));
        app.FindAll("button").Single(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ ΟΡΙΩΝ")).Click();

        await WaitFor(async () => (await ctx.BackEndClient.GetStringAsync("api/Orometrisi/OriaYperoriasAnaEidos/GetAll")).Contains("\"LeptaYperorias\":210"));
    }

    [Fact]
    public async Task A_new_overtime_period_is_entered_for_the_employee_found_by_surname_and_first_name()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδόπουλος", Onoma = "Γιώργος", Kodikos = "100", KatastasiErgazomenou = 1 });
        await ctx.Store("Ergazomenos", new { Eponimo = "Γεωργίου", Onoma = "Νίκος", Kodikos = "101", KatastasiErgazomenou = 1 });

        var app = ProsopikoScreens.Open(ctx, "/OriaYperorias/0");
        // The employee search of the form (the header's employer picker is the other combo box).
        app.WaitForAssertion(() => app.Find(".k-combobox.w-100:not(.ergodotis-select) input").Input("Παπ Γιώ"), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() =>
        {
            // The search text holds a surname prefix and a first-name prefix, and the test expects
            // only one employee to match; that list item is picked with a mouse-down event.
            var found = Assert.Single(app.FindAll(".k-combobox.w-100:not(.ergodotis-select) li.k-list-item"));
            Assert.Contains("Παπαδόπουλος", found.TextContent);
            found.MouseDown();
        }, TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => app.FindAll("button").Single(b => b.TextContent.Trim() == "ΑΠΟΘΗΚΕΥΣΗ").Click(), TimeSpan.FromSeconds(30));

        // The saved period must carry the id of the employee picked, not the other stored one.
        await WaitFor(async () => (await ctx.BackEndClient.GetStringAsync("api/Orometrisi/OriaYperorias/GetAll")).Contains($"\"ErgazomenosId\":{ergazomenos["Id"]}"));
    }

    [Theory]
    [InlineData(null, new[] { EidosEggrafisOras.Proselefsi })]
    [InlineData(EidosEggrafisOras.Proselefsi, new[] { EidosEggrafisOras.DialeimmaExodos, EidosEggrafisOras.ExoterikiErgasiaExodos, EidosEggrafisOras.Apochorisi })]
    [InlineData(EidosEggrafisOras.DialeimmaExodos, new[] { EidosEggrafisOras.DialeimmaEisodos })]
    [InlineData(EidosEggrafisOras.Apochorisi, new[] { EidosEggrafisOras.Proselefsi })]
    public void A_web_punch_may_follow_the_last_one_by_its_kind(EidosEggrafisOras? teleftaio, EidosEggrafisOras[] epomena)
    {
        // Assert.Equal compares the arrays in order, so the allowed kinds must come back in the
        // listed order; with no previous punch (null) only an arrival is allowed.
        Assert.Equal(epomena, teleftaio.GetAvailableEidiChtypimatonByEidosTeleftaiou());
    }

    [Fact]
    public void Editing_a_worked_day_counts_its_minutes_from_the_counted_entry_to_the_exit()
    {
        var dto = new DedoulevmenoDetailDto
        {
            ImerominiaEnarxisErgasias = Today, Eisodos = Today.AddHours(8), DedoulevmenaLepta = 480,
            Chtypimata = new() { new TermatikoEggrafiListDto { Ora = Today.AddHours(8), EidosEggrafisOras = EidosEggrafisOras.Proselefsi } }
        };
        var vm = new DedoulevmenoDetailVm(dto);
        // With no exit given, the exit is derived as entry plus worked minutes: 08:00 + 480 =
        // 16:00.
        Assert.Equal(Today.AddHours(16), vm.Exodos);

        // Setting the exit recomputes the minutes: 08:00 to 15:00:30 is 420.5 minutes, which must
        // come out as 421, and clearing the exit resets them to 0.
        vm.Exodos = Today.AddHours(15).AddSeconds(30);
        Assert.Equal(421, dto.DedoulevmenaLepta);
        vm.Exodos = null;
        Assert.Equal(0, dto.DedoulevmenaLepta);

        var monoExodos = new DedoulevmenoDetailVm(new DedoulevmenoDetailDto
        {
            Chtypimata = new() { new TermatikoEggrafiListDto { Ora = Today.AddHours(17), EidosEggrafisOras = EidosEggrafisOras.Apochorisi } }
        });
        // With only a departure punch and no entry, the view model raises this flag and takes the
        // exit from that punch's time.
        Assert.True(monoExodos.ExeiChtypimaMonoExodou);
        Assert.Equal(Today.AddHours(17), monoExodos.Exodos);
    }

    [Fact]
    public async Task A_web_punch_permission_is_deleted_from_its_edit_window()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου", Onoma = "Μαρία", Kodikos = "E002", Katastasi = 1 });
        await ctx.Store("Orometrisi/TileErgasia", new { ErgazomenosId = ergazomenos["Id"], Apo = Today, Sxolia = "Τηλεργασία Δευτέρας" });

        var app = ctx.RenderApp($"/Ergazomenos/{ergazomenos["Id"]}/");
        app.WaitForAssertion(() => app.FindAll("a.k-link").First(a => a.TextContent.Contains("Τοποθετήσεις")).Click(), TimeSpan.FromSeconds(30));
        // Looks the card up again on every call, because rerenders replace the elements; the
        // heading text must match the page exactly.
        AngleSharp.Dom.IElement Tile() => app.FindAll("h4").Single(h => h.TextContent.Contains("Ηλεκτρόνικού Χτυπήματος")).Closest(".card")!;
        app.WaitForAssertion(() => Assert.Contains("Τηλεργασία Δευτέρας", Tile().QuerySelector("tbody")!.TextContent), TimeSpan.FromSeconds(30));

        await app.InvokeAsync(() => Tile().QuerySelector("tbody button.btn-outline-info")!.Click());
        app.WaitForAssertion(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("ΔΙΑΓΡΑΦΗ")).Click(), TimeSpan.FromSeconds(30));
        // The delete asks for confirmation, which the dialog's success button gives.
        app.WaitForAssertion(() => app.Find(".k-dialog-buttongroup .btn-success").Click(), TimeSpan.FromSeconds(30));

        // The record must first be gone from the back end, and then the card must rerender without
        // it.
        await WaitFor(async () => !(await ctx.BackEndClient.GetStringAsync("api/Orometrisi/TileErgasia/GetAll")).Contains("Τηλεργασία Δευτέρας"));
        app.WaitForAssertion(() => Assert.DoesNotContain("Τηλεργασία Δευτέρας", Tile().QuerySelector("tbody")!.TextContent), TimeSpan.FromSeconds(30));
    }

    /// <summary>
    /// Polls the condition up to 50 times, 100 ms apart (about 5 seconds), then asserts one final
    /// evaluation so a condition that never holds fails the test.
    /// </summary>
    private static async Task WaitFor(Func<Task<bool>> condition)
    {
        for (var i = 0; i < 50 && !await condition(); i++) await Task.Delay(100);
        Assert.True(await condition());
    }
}
