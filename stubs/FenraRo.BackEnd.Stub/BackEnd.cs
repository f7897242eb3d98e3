// Stand-in for the suite's back end (another program, not in this repository): generic, for running
// the front ends on this machine. It serves the front end it was built with, signs in the one local
// user of appsettings.json, answers /api/... from an in-memory store and hosts the notifications hub.
using System.Security.Claims;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Newtonsoft.Json.Linq;

namespace FenraRo.BackEnd.Stub;

public static class BackEnd
{
    /// <summary>
    /// Builds the server; configure may adjust the builder first (e.g. a test host).
    /// </summary>
    public static WebApplication Create(string[] args, Action<WebApplicationBuilder> configure = null)
    {
        // Settings are read beside the program, wherever it is started from.
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        configure?.Invoke(builder);
        // The front end's files are read from its projects' outputs, as in Development, in any environment.
        builder.WebHost.UseStaticWebAssets();
        builder.Services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme).AddCookie();
        builder.Services.AddSignalR();
        builder.Services.AddSingleton<ApiStore>();

        var app = builder.Build();
        app.UseBlazorFrameworkFiles();
        app.UseStaticFiles();
        app.UseAuthentication();

        // Sign-in: no password asked; the browser comes back signed in as the configured user.
        app.MapGet("/api/account/login", async (HttpContext http, string returnUrl) =>
        {
            var user = app.Configuration.GetSection("User");
            var claims = new List<Claim> { new("name", user["Name"] ?? "user") };
            claims.AddRange(user.GetSection("Roles").Get<string[]>()?.Select(r => new Claim("role", r)) ?? []);
            var identity = new ClaimsIdentity(claims, CookieAuthenticationDefaults.AuthenticationScheme, "name", "role");
            await http.SignInAsync(new ClaimsPrincipal(identity));
            return Results.Redirect(string.IsNullOrEmpty(returnUrl) ? "/" : returnUrl);
        });
        app.MapMethods("/api/account/logout", ["GET", "POST"], async (HttpContext http, string returnUrl) =>
        {
            await http.SignOutAsync();
            return Results.Redirect(string.IsNullOrEmpty(returnUrl) ? "/" : returnUrl);
        });
        // The signed-in user, in the shape of the front ends' UserInfo (anonymous: IsAuthenticated false).
        app.MapGet("/api/account/user", (HttpContext http) =>
        {
            var identity = http.User.Identity as ClaimsIdentity;
            var info = new JObject
            {
                ["IsAuthenticated"] = identity?.IsAuthenticated == true,
                ["NameClaimType"] = identity?.IsAuthenticated == true ? identity.NameClaimType : null,
                ["RoleClaimType"] = identity?.IsAuthenticated == true ? identity.RoleClaimType : null,
                ["Claims"] = new JArray(http.User.Claims.Select(c => new JObject { ["Type"] = c.Type, ["Value"] = c.Value })),
            };
            return ApiStore.Json(info);
        });

        // Reports (.../...ViewReports/{report}, posted as a form or opened by address): the report is
        // a file to download, here one that lists the report asked for and the values it was sent.
        app.MapMethods("/{area:regex(ViewReports$)}/{**report}", ["GET", "POST"], async (HttpContext http, string area, string report) =>
        {
            var name = (report ?? "").Trim('/').Replace('/', '_');
            var lines = new List<string> { $"{area}/{report}" };
            if (http.Request.HasFormContentType)
                lines.AddRange((await http.Request.ReadFormAsync()).Select(f => $"{f.Key}: {f.Value}"));
            lines.AddRange(http.Request.Query.Select(q => $"{q.Key}: {q.Value}"));
            return Results.File(System.Text.Encoding.UTF8.GetBytes(string.Join("\n", lines) + "\n"), "text/plain; charset=utf-8", $"{name}.txt");
        });
        app.MapHub<NotificationsHub>("/NotificationsHub");
        app.Map("/api/{**path}", (HttpContext http, string path, ApiStore store) => store.Handle(http, path));
        app.MapFallbackToFile("index.html");
        return app;
    }
}
