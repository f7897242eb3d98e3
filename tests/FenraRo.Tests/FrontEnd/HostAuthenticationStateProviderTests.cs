/*
 * Tests HostAuthenticationStateProvider against the running back end. After a login, the provider
 * reads the user's name and roles. SignIn and SignOut navigate to the back end's account routes.
 */
using Xunit;
using Bunit.TestDoubles;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;

namespace FenraRo.Tests.FrontEnd;

public class HostAuthenticationStateProviderTests
{
    [Fact]
    public async Task Reads_the_signed_in_user_with_name_and_roles()
    {
        await using var ctx = new FrontEndContext();
        var login = await ctx.Client.GetAsync("api/account/login?returnUrl=/");
        // The login session is carried by hand: each Set-Cookie is cut at its first semicolon to
        // drop its attributes and sent back as a Cookie header.
        ctx.Client.DefaultRequestHeaders.Add("Cookie", login.Headers.GetValues("Set-Cookie").Select(c => c.Split(';')[0]));

        var user = (await ctx.Get<AuthenticationStateProvider>().GetAuthenticationStateAsync()).User;

        Assert.True(user.Identity.IsAuthenticated);
        Assert.Equal("admin", user.Identity.Name);
        Assert.True(user.IsInRole("TaldevelUser.Hr"));
    }

    [Fact]
    public async Task Sign_in_and_out_leave_for_the_back_end_routes()
    {
        await using var ctx = new FrontEndContext();
        var provider = ctx.Get<HostAuthenticationStateProvider>();
        var navigation = ctx.Services.GetRequiredService<BunitNavigationManager>();

        provider.SignIn("/m/Ergazomenoi");
        // The return path is escaped into the query, with each '/' becoming %2F.
        Assert.Equal("http://localhost/api/account/login?returnUrl=%2Fm%2FErgazomenoi", navigation.Uri);
        provider.SignOut();
        // Sign-out takes no return address.
        Assert.Equal("http://localhost/api/account/logout", navigation.Uri);
    }
}
