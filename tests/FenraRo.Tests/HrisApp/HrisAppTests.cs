/*
 * Renders the whole HRIS app through HrisContext, signed in by default or as a visitor with
 * signIn: false. Tests wait on the markup, the navigation address or JS interop calls. The
 * employer test starts two contexts in turn and uses StoredState to carry local storage from the
 * first to the second, so the second render sees what the first saved. Other tests check that
 * every registered service can be built, that a visitor is sent to login, and that the
 * administration and upgrade pages open.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace FenraRo.Tests.HrisApp;

/// <summary>
/// The HRIS start, for the stand-in's user signed in or for a visitor.
/// </summary>
public class HrisAppTests
{
    [Fact]
    public async Task A_signed_in_user_reaches_the_home_page_with_the_four_menus()
    {
        await using var ctx = await HrisContext.Start();

        var app = ctx.RenderApp();

        app.WaitForAssertion(() => Assert.Contains("ΤΟ ΠΡΟΦΙΛ ΜΟΥ", app.Markup), TimeSpan.FromSeconds(30));
        var menu = app.Find(".app-sidebar").TextContent;
        Assert.All(new[] { "Δεδομένα μου", "Μισθοδοσία", "Προσωπικό", "Οργανόγραμμα" }, title => Assert.Contains(title, menu));
    }

    [Fact]
    public async Task The_header_shows_the_first_allowed_employer_and_a_picked_one_after_its_reload()
    {
        // A local function, so both the first context and the reloaded one store the same two
        // employers.
        static Task<HrisContext> Start() => HrisContext.Start(stored: async c =>
        {
            await c.Store("Ergodotis", new { Perigrafi = "Δήμος Α" });
            await c.Store("Ergodotis", new { Perigrafi = "Δήμος Β" });
        });
        await using var ctx = await Start();
        // With null as the earlier value, nothing was saved by a previous load, so the first
        // allowed employer should be shown.
        ctx.JSInterop.AddInvocationHandler(new StoredState(ctx.JSInterop, null));

        var app = ctx.RenderApp();
        app.WaitForAssertion(() => Assert.Equal("Δήμος Α", app.Find(".ergodotis-select input").GetAttribute("value")), TimeSpan.FromSeconds(30));
        app.Find(".ergodotis-select input").Focus();
        // MouseDown on the list item picks it. The lookup is retried because the list appears only
        // after focus.
        app.WaitForAssertion(() => app.FindAll(".ergodotis-select li").Single(li => li.TextContent == "Δήμος Β").MouseDown(), TimeSpan.FromSeconds(30));

        await using var reloaded = await Start();
        // Hands the value the first app last wrote to local storage to the second app, as a reload
        // of the same browser would find it.
        reloaded.JSInterop.AddInvocationHandler(new StoredState(reloaded.JSInterop, StoredState.Of(ctx.JSInterop)));
        var again = reloaded.RenderApp();
        again.WaitForAssertion(() => Assert.Equal("Δήμος Β", again.Find(".ergodotis-select input").GetAttribute("value")), TimeSpan.FromSeconds(30));
    }

    /// <summary>
    /// The app's state in the browser's storage: what the app last stored there, else what a
    /// previous load left.
    /// </summary>
    private sealed class StoredState(BunitJSInterop js, string before)
        : JSRuntimeInvocationHandler<string>(i => i.Identifier == "localStorage.getItem" && Equals(i.Arguments[0], Key), false)
    {
        /// <summary>
        /// The one storage key that both reads and writes are matched on.
        /// </summary>
        private const string Key = "prosopiko-persisted-state";

        /// <summary>
        /// Takes the value argument of the last setItem call for this key.
        /// </summary>
        public static string Of(BunitJSInterop js) =>
            js.Invocations["localStorage.setItem"].LastOrDefault(i => Equals(i.Arguments[0], Key)).Arguments?[1] as string;

        /// <summary>
        /// The latest write of this run comes first, so a choice made during the run reads back at
        /// once; when there is none, the value from the earlier load is used.
        /// </summary>
        protected override Task<string> HandleAsync(JSRuntimeInvocation invocation) => Task.FromResult(Of(js) ?? before);
    }

    [Fact]
    public async Task Every_service_the_app_registers_can_be_made()
    {
        await using var ctx = await HrisContext.Start(signIn: false);
        IServiceCollection services = new ServiceCollection();
        foreach (var service in ctx.Services) services.Add(service);

        // ValidateOnBuild makes the build throw for any registration whose dependencies can't be
        // resolved. That throw is the failure, so the test needs no assert.
        using var provider = services.BuildServiceProvider(new ServiceProviderOptions { ValidateOnBuild = true });
    }

    [Fact]
    public async Task A_visitor_is_sent_to_sign_in_and_back()
    {
        await using var ctx = await HrisContext.Start(signIn: false);
        var navigation = ctx.Services.GetRequiredService<NavigationManager>();

        var app = ctx.RenderApp();

        // The visitor's whole start address is passed, escaped, as returnUrl.
        app.WaitForAssertion(() => Assert.Equal("http://localhost/api/account/login?returnUrl=http%3A%2F%2Flocalhost%2F", navigation.Uri), TimeSpan.FromSeconds(30));
    }

    [Theory]
    [InlineData("/diaxeirisi/log-files", "hris20260101.log")]
    [InlineData("/diaxeirisi/ekdoseis", "ΠΛΗΡΟΦΟΡΙΕΣ ΕΓΚΑΤΕΣΤΗΜΕΝΩΝ ΕΚΔΟΣΕΩΝ")]
    public async Task The_administration_menus_log_files_and_versions_open_their_pages(string route, string shown)
    {
        await using var ctx = await HrisContext.Start();
        // A log entry is stored under Configurations, so the log page has a file name to list.
        await ctx.Store("Configurations", new { FileName = "hris20260101.log", FileSize = 2048, LastModified = new DateTime(2026, 1, 1) });

        var app = ctx.RenderApp(route);

        app.WaitForAssertion(() => Assert.Contains(shown, app.Markup), TimeSpan.FromSeconds(30));
        // The route must reach its own page, not the not-found page.
        Assert.DoesNotContain("Page Not Found", app.Markup);
    }

    [Fact]
    public async Task The_upgrade_page_reaches_100_percent_and_returns_to_the_app()
    {
        await using var ctx = await HrisContext.Start();

        var app = ctx.RenderApp("/diaxeirisi/anavathmisi");

        app.WaitForAssertion(() => Assert.Contains("100 %", app.Markup), TimeSpan.FromSeconds(30));
        // After 100 % the page leaves through a location.assign JS call, which is checked as a
        // recorded invocation.
        app.WaitForAssertion(() => ctx.JSInterop.VerifyInvoke("location.assign"), TimeSpan.FromSeconds(30));
    }
}
