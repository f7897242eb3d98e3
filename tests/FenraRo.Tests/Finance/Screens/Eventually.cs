using Bunit;
using FenraRo.Finance.FrontEnd.Services.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace FenraRo.Tests.Finance;

public static class FinanceContextExtensions
{
    /// <summary>
    /// Reads until the answer passes the check (a page saves in the background), for at most ten
    /// seconds; returns the last answer.
    /// </summary>
    public static async Task<T> Eventually<T>(this FinanceContext ctx, Func<Task<T>> read, Func<T, bool> done)
    {
        var answer = await read();
        for (var i = 0; i < 100 && !done(answer); i++)
        {
            await Task.Delay(100);
            answer = await read();
        }
        return answer;
    }

    /// <summary>
    /// Opens the app, waits for the sidebar to pick the fiscal year (the lists show their grids
    /// only then), and goes to the route as the menu would.
    /// </summary>
    public static IRenderedComponent<FenraRo.Finance.FrontEnd.App> OpenFromHome(this FinanceContext ctx, string route)
    {
        var app = ctx.RenderApp("/");
        app.WaitForAssertion(() => Assert.False(string.IsNullOrEmpty(ctx.Services.GetRequiredService<CrudHttpClient>().FiscalYearId)), TimeSpan.FromSeconds(30));
        app.InvokeAsync(() => ctx.Services.GetRequiredService<NavigationManager>().NavigateTo(route)).Wait();
        return app;
    }
}
