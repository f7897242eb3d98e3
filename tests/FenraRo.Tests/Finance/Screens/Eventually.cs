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
    /// Waits (up to 30 s) for the element the page draws, then acts on it as the user would.
    /// </summary>
    public static async Task Act(this IRenderedComponent<FenraRo.Finance.FrontEnd.App> app, Func<AngleSharp.Dom.IElement> find, Action<AngleSharp.Dom.IElement> act)
    {
        app.WaitForAssertion(() => Assert.NotNull(find()), TimeSpan.FromSeconds(30));
        await app.InvokeAsync(() => act(find()));
    }

    /// <summary>
    /// Picks the entry of the drop-down list or combo box (by its id) that holds the text.
    /// </summary>
    public static async Task Pick(this IRenderedComponent<FenraRo.Finance.FrontEnd.App> app, string id, string text)
    {
        await app.Act(() => app.Find($"#{id} .k-input-inner"), e => { if (e.TagName == "INPUT") e.Focus(); else e.Click(); });
        await app.Act(() => app.FindAll($"#{id} li.k-list-item").First(li => li.TextContent.Contains(text)), e => e.MouseDown());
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
