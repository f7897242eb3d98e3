/*
 * Seeds registers through the test context, renders the whole app and drives it with navigation
 * and form events. Results are read from the markup or from the back end over HTTP. The first test
 * must wait for the app's options before it navigates. The second saves from the create form and
 * checks both the new address and the stored record.
 */
using Bunit;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.Tests.HrisApp;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenraRo.Tests.MisthodosiaErgazomenoi;

/// <summary>
/// The attendance registers, which the app shows only while their module is active.
/// </summary>
public class ParousiologioTests
{
    [Fact]
    public async Task The_registers_list_stays_behind_the_inactive_module()
    {
        await using var ctx = await HrisContext.Start();
        // With a register stored, its absence from the markup shows the list was withheld rather
        // than merely empty.
        await ctx.Store("Parousiologio", new { Perigrafi = "Παρουσιολόγιο Μαΐου", Etos = 2024, Minas = 5 });

        // Opened from the home page, as the menu does, once the app holds its options: the list
        // reads the module's status from them when it renders.
        var app = ctx.RenderApp();
        var state = ctx.Services.GetRequiredService<IMisthodosiaAppStateService>();
        app.WaitForAssertion(() => Assert.NotNull(state.MisthodosiaFrontEndOptions), TimeSpan.FromSeconds(30));
        // Navigating inside InvokeAsync runs it on the renderer's dispatcher, as a click on a menu
        // link would.
        await app.InvokeAsync(() => ctx.Services.GetRequiredService<NavigationManager>().NavigateTo("/Parousiologia"));

        // The missing description only means something once the inactive-module text is shown.
        // Before that, the page may not have drawn the list at all.
        app.WaitForAssertion(() => Assert.Contains("Προσεχώς video με παρουσίαση του Παρουσιολογίου", app.Markup), TimeSpan.FromSeconds(30));
        Assert.DoesNotContain("Παρουσιολόγιο Μαΐου", app.Markup);
    }

    [Fact]
    public async Task A_new_register_is_saved_for_the_month_picked_and_opens_at_its_address()
    {
        await using var ctx = await HrisContext.Start();
        var navigation = ctx.Services.GetRequiredService<NavigationManager>();

        // Id 0 in the route opens the form for a new register.
        var app = ctx.RenderApp("/Parousiologia/0");
        app.WaitForAssertion(() => Assert.Contains("Δημιουργία Κατάστασης Παρουσιολογίου", app.Markup), TimeSpan.FromSeconds(30));
        await app.InvokeAsync(() => app.FindAll("label").First(l => l.TextContent == "Περιγραφή").ParentElement.QuerySelector("input").Change("Παρουσιολόγιο Ιουνίου"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Αποθήκευση").Click());

        // The pattern needs a positive id at the very end: a URI ending in /Parousiologia/7
        // passes, one still ending in /0 does not.
        app.WaitForAssertion(() => Assert.Matches(@"/Parousiologia/[1-9]\d*$", navigation.Uri), TimeSpan.FromSeconds(30));
        var stored = (JObject)JArray.Parse(await ctx.BackEndClient.GetStringAsync("api/Parousiologio/GetAll")).Single();
        Assert.Equal("Παρουσιολόγιο Ιουνίου", (string)stored["Perigrafi"]);
        // Only the description was typed, so the month comes from the form's own default, which
        // must be the current month. Single above also fails if the save stored more than one
        // register.
        Assert.Equal(DateTime.Now.Month, (int)stored["Minas"]);
    }
}
