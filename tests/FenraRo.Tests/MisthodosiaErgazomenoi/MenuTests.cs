/*
 * Opens each payroll menu entry at the path the menu service itself returns. It then expects a
 * card title containing the heading and no error image, so a route changed in the menu but not in
 * its page fails.
 */
using Bunit;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.Tests.HrisApp;
using Xunit;

namespace FenraRo.Tests.MisthodosiaErgazomenoi;

/// <summary>
/// The payroll menu's entries for the employees' statements open their screens.
/// </summary>
public class MenuTests
{
    [Theory]
    [InlineData("Καταστάσεις ΦΜΥ", "Καταστάσεις ΦΜΥ")]
    [InlineData("Καταστάσεις ΔΑΥΚ", "ΔΑΥΚ")]
    [InlineData("Εργαζόμενοι", "Εργαζόμενοι")]
    public async Task The_menu_entry_opens_its_screen(string title, string heading)
    {
        await using var ctx = await HrisContext.Start();
        // Single throws when no entry, or more than one, has the title, so a renamed or duplicated
        // menu entry fails here before anything renders.
        var entry = new MisthodosiaFrontEndAppMenuService().GetMenuItems().Single(m => m.Title == title);

        var app = ctx.RenderApp(entry.Path);

        app.WaitForAssertion(() => Assert.Contains(app.FindAll(".card-title"), t => t.TextContent.Contains(heading)), TimeSpan.FromSeconds(30));
        Assert.Empty(app.FindAll("img.error-img"));
    }
}
