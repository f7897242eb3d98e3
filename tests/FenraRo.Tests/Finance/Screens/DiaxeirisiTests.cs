/*
 * Drives the settings and log-file pages of the finance front end. Records are stored, the page is
 * rendered at its route, and the test checks the markup or what the save wrote back to the store.
 */
using Bunit;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenraRo.Tests.Finance.Screens;

/// <summary>
/// The administration screens of the finance app: settings and log files.
/// </summary>
public class DiaxeirisiTests
{
    [Fact]
    public async Task Settings_show_the_stored_options_and_save_a_switched_one()
    {
        await using var ctx = await FinanceContext.Start();
        // One group with one option whose Value is the text "false".
        await ctx.Store("Configurations", new
        {
            Id = "g", Description = "Γενικές ρυθμίσεις", CanShowOptions = true,
            ConfigurationOptions = new[] { new { Id = "o", Description = "Αποστολή email", ConfigurationType = 9, Value = "false" } }
        });

        var app = ctx.RenderApp("/diaxeirisi/rythmiseis");
        app.WaitForAssertion(() => Assert.Contains("Αποστολή email", app.Markup), TimeSpan.FromSeconds(30));
        // The group's "#" link opens the group on the page, not the address it names.
        Assert.True(app.Find("a[data-bs-toggle=collapse]").HasAttribute("blazor:onclick:preventdefault"));
        // Single requires exactly one ΟΧΙ button, the one for the single option.
        await app.InvokeAsync(() => app.FindAll("button").Single(b => b.TextContent.Trim() == "ΟΧΙ").Click());
        await app.InvokeAsync(() => app.FindAll("button").Single(b => b.TextContent.Contains("Αποθήκευση Ρυθμίσεων")).Click());

        // The read-back is taken once the stored options contain True.
        var stored = await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync("api/Configurations/GetAllOptions"), s => s.Contains("True"));
        // The stored value is "True" with a capital T, as .NET writes a bool. [0] is the group,
        // and the next [0] is its first option.
        Assert.Equal("True", (string)JArray.Parse(stored)[0]["ConfigurationOptions"][0]["Value"]);
    }

    [Fact]
    public async Task Log_files_list_the_files_with_their_size()
    {
        await using var ctx = await FinanceContext.Start();
        // The log-file entry goes through the same Configurations store the settings use.
        await ctx.Store("Configurations", new { FileName = "finance.log", LastModified = new DateTime(2026, 3, 1, 10, 0, 0), FileSize = 2048 });

        var app = ctx.RenderApp("/diaxeirisi/log-files");

        app.WaitForAssertion(() => Assert.Contains("finance.log", app.Markup), TimeSpan.FromSeconds(30));
        // The time is shown as day/month/year with seconds.
        Assert.Contains("01/03/2026 10:00:00", app.Markup);
        // 2048 bytes are shown as 2 ΚΒ, since 2048 / 1024 = 2.
        Assert.Contains("2 ΚΒ", app.Markup);
    }
}
