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
}
