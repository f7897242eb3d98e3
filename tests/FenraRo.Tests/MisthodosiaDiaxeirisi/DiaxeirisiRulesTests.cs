/*
 * Checks the rules the administration and APD screens apply as they load. It tests which rows a
 * list starts with, and that a list keyed by contract type loads nothing until the route names a
 * type. It also tests that picked items are linked to the chosen kind, and that the APD run picker
 * filters runs by status. Each test seeds the rows that must stay hidden next to the ones that
 * must show. Absent text is asserted only after present text appears, so the list is known to have
 * loaded.
 */
using Bunit;
using FenraRo.Tests.HrisApp;
using Xunit;

namespace FenraRo.Tests.MisthodosiaDiaxeirisi;

/// <summary>
/// Rules of the payroll administration and APD screens: what a list starts filtered to, and what
/// it asks for before and after its required choice.
/// </summary>
public class DiaxeirisiRulesTests
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    [Fact]
    public async Task The_calculation_groups_list_starts_with_the_active_groups_only()
    {
        await using var ctx = await HrisContext.Start();
        // One active and one inactive group; the inactive group must not render at all.
        await ctx.Store("OmadaYpologismouMisthodosias", new { Onoma = "Μόνιμοι", Energo = true });
        await ctx.Store("OmadaYpologismouMisthodosias", new { Onoma = "Καταργημένη", Energo = false });

        var app = ctx.RenderApp("/Diaxeirisi/OmadaYpologismouMisthodosias");

        app.WaitForAssertion(() => Assert.Contains("Μόνιμοι", app.Markup), Wait);
        Assert.DoesNotContain("Καταργημένη", app.Markup);
    }

    [Fact]
    public async Task The_contract_type_items_list_loads_only_the_chosen_contract_types_items()
    {
        await using var ctx = await HrisContext.Start();
        // EidosSymvasisId 5 and 6 only tell the two rows apart; no contract kinds with these Ids
        // are stored.
        await ctx.Store("EidosSymvasisStoicheiaMisthodosias", new { EidosSymvasisId = 5, Onoma = "Βασικός μισθός αορίστου" });
        await ctx.Store("EidosSymvasisStoicheiaMisthodosias", new { EidosSymvasisId = 6, Onoma = "Ωρομίσθιο ορισμένου" });

        var chosen = ctx.RenderApp("/Diaxeirisi/EidosSymvasisStoicheiaMisthodosias/6");
        chosen.WaitForAssertion(() => Assert.Contains("Ωρομίσθιο ορισμένου", chosen.Markup), Wait);
        Assert.DoesNotContain("Βασικός μισθός αορίστου", chosen.Markup);

        // Without an Id in the route, the heading still renders but no item may load.
        var none = ctx.RenderApp("/Diaxeirisi/EidosSymvasisStoicheiaMisthodosias");
        none.WaitForAssertion(() => Assert.Contains("Στοιχεία Μισθοδοσίας", none.Markup), Wait);
        Assert.DoesNotContain("Ωρομίσθιο ορισμένου", none.Markup);
    }

    [Fact]
    public async Task The_payroll_items_chosen_for_a_contract_type_are_linked_to_it_and_listed()
    {
        await using var ctx = await HrisContext.Start();
        var eidos = await ctx.Store("EidosSymvasisMisthodosia", new { Perigrafi = "Αορίστου χρόνου" });
        await ctx.Store("StoicheioMisthodosiasProtypo", new { AAEmfanisis = "01", Onoma = "Βασικός μισθός", TyposOmadasStoicheiouMisthodosias = 1 });
        await ctx.Store("StoicheioMisthodosiasProtypo", new { AAEmfanisis = "02", Onoma = "Επίδομα θέσης", TyposOmadasStoicheiouMisthodosias = 1 });
        var app = ctx.RenderApp($"/Diaxeirisi/EidosSymvasisStoicheiaMisthodosias/{eidos["Id"]}");

        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Προσθήκη").Click(), Wait);
        // Two checkboxes mean both seeded items are offered. Both are ticked before the import.
        app.WaitForAssertion(() => Assert.Equal(2, app.FindAll(".k-window tbody tr input[type=checkbox]").Count), Wait);
        await app.InvokeAsync(() => app.FindAll(".k-window tbody tr input[type=checkbox]")[0].Change(true));
        await app.InvokeAsync(() => app.FindAll(".k-window tbody tr input[type=checkbox]")[1].Change(true));
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Trim() == "Εισαγωγή").Click());

        // Counts rows in the first grid that hold either name; exactly two means each item was
        // linked once.
        app.WaitForAssertion(() => Assert.Equal(2, app.FindAll(".k-grid").First().QuerySelectorAll("tbody tr").Count(r => r.TextContent.Contains("Βασικός μισθός") || r.TextContent.Contains("Επίδομα θέσης"))), Wait);
    }

    [Fact]
    public async Task The_APD_file_offers_only_the_runs_in_the_statuses_it_takes()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("Ika/IkaEidikotites", new { IkaEidikotites = new Dictionary<string, object[]>() });
        var file = await ctx.Store("ApdArcheia", new { Perigrafi = "ΑΠΔ Απριλίου", ApoEtos = 2025, ApoMina = 4, EosEtos = 2025, EosMina = 4 });
        // One run has Katastasi 0 and one has Katastasi 2; only the first may be offered in the
        // window.
        await ctx.Store("YpologismosMisthodosias", new { Perigrafi = "Μισθοδοσία προς μεταφορά", Katastasi = 0 });
        await ctx.Store("YpologismosMisthodosias", new { Perigrafi = "Μισθοδοσία σε υπολογισμό", Katastasi = 2 });

        var app = ctx.RenderApp($"/m/ArcheiaApd/{file["Id"]}/");
        // Waits for the import button before clicking it on the dispatcher.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Εισαγωγή Υπολογισμένων")), Wait);
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("Εισαγωγή Υπολογισμένων")).Click());

        app.WaitForAssertion(() => Assert.Contains("Μισθοδοσία προς μεταφορά", app.Find(".k-window").TextContent), Wait);
        Assert.DoesNotContain("Μισθοδοσία σε υπολογισμό", app.Find(".k-window").TextContent);
    }
}
