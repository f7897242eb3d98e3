using Bunit;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.Tests.HrisApp;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using App = FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.App;

namespace FenraRo.Tests.Prosopiko;

/// <summary>
/// Opens a staff screen the way a user reaches it: the app starts at home, loads the signed-in
/// user and the front-end options, and then goes to the screen's route.
/// </summary>
public static class ProsopikoScreens
{
    public static IRenderedComponent<App> Open(HrisContext ctx, string route)
    {
        var app = ctx.RenderApp("/");
        var state = ctx.Services.GetRequiredService<IProsopikoAppStateService>();
        app.WaitForAssertion(() => Assert.True(state.User != null && state.FrontEndOptions != null), TimeSpan.FromSeconds(30));
        app.InvokeAsync(() => ctx.Services.GetRequiredService<NavigationManager>().NavigateTo(route));
        return app;
    }

    /// <summary>
    /// Opens the list of the combo box (or multi-select) that follows the label.
    /// </summary>
    public static void OpenList(IRenderedComponent<App> app, string label)
    {
        var field = app.FindAll("label").First(l => l.TextContent.Trim().StartsWith(label)).ParentElement!;
        while (field.QuerySelector(".k-combobox input, .k-multiselect .form-control") == null) field = field.ParentElement!;
        if (field.QuerySelector(".k-combobox input") is { } input) input.Focus();
        else field.QuerySelector(".k-multiselect .form-control")!.Click();
    }
}
