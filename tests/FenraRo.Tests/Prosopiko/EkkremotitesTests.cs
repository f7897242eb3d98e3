/*
 * Checks the Ekkremotita screen in two ways. One test reads the domain types straight from
 * MisthodosiaDomainTypeProvider and requires distinct Ids. The other stores one record built by
 * Ekkremotita in the back end HrisContext starts, then follows the markup from the list to the
 * task's detail.
 */
using Bunit;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;
using FenraRo.Tests.HrisApp;
using Xunit;

namespace FenraRo.Tests.Prosopiko;

/// <summary>
/// The pending tasks screen: its list, and the detail of a task with its employees.
/// </summary>
public class EkkremotitesTests
{
    /// <summary>
    /// The record carries one employee in Periexomena and one SupportedEnergies entry whose Typos
    /// is the argument; that entry's Titlos is the button title the list test clicks.
    /// </summary>
    private static object Ekkremotita(int typos) => new
    {
        ImerominiaEkkremotitas = new DateTime(2025, 3, 1),
        PlithosPeriexomenon = 1,
        EidosPeriexomenon = "εργαζόμενοι",
        Periexomena = new[] { new { ErgazomenosId = 7, Onoma = "Γιάννης", Kodikos = "77" } },
        EkkremotitaDomainType = new
        {
            Id = 1, Name = "ΣΥΜΒ", Description = "Λήξη Συμβάσεων", HrApp = 2,
            SupportedEnergies = new[] { new { Titlos = "Προβολή", Icon = "fas fa-eye", Typos = typos, Component = 2 } }
        }
    };

    [Fact]
    public void Each_check_of_the_type_filter_is_chosen_by_an_id_of_its_own()
    {
        var types = new MisthodosiaDomainTypeProvider().GetEkkremotitaDomainTypes().ToList();

        // The total count equals the distinct count only when no Id repeats, so any duplicate Id
        // fails this check.
        Assert.Equal(types.Count, types.Select(t => t.Id).Distinct().Count());
    }

    [Fact]
    public async Task The_list_shows_the_stored_tasks_and_a_task_opens_with_its_employees()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("Ekkremotita", Ekkremotita(typos: 1));

        var app = ProsopikoScreens.Open(ctx, "/ekkremotites");
        app.WaitForAssertion(() => Assert.Contains("ΣΥΜΒ : Λήξη Συμβάσεων", app.Markup), TimeSpan.FromSeconds(30));
        Assert.Contains("1 εργαζόμενοι", app.Markup);

        app.WaitForAssertion(() => app.Find("button[title='Προβολή']").Click(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => Assert.Contains("Γιάννης (77)", app.Markup), TimeSpan.FromSeconds(30));
    }
}
