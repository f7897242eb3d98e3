/*
 * Renders the RedirectTo component at a given address and checks where the navigation ends up. A
 * local returnUrl is followed. An external or absent one leaves the address unchanged.
 */
using Bunit;
using Bunit.TestDoubles;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Auth;
using FenraRo.Tests.FrontEnd;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace FenraRo.Tests.HrisApp;

public class RedirectToTests
{
    [Theory]
    [InlineData("http://localhost/RedirectTo?returnUrl=%2Fm%2FErgazomenoi", "http://localhost/m/Ergazomenoi")]
    [InlineData("http://localhost/RedirectTo?returnUrl=https%3A%2F%2Fexample.org%2F", "http://localhost/RedirectTo?returnUrl=https%3A%2F%2Fexample.org%2F")]
    [InlineData("http://localhost/RedirectTo", "http://localhost/RedirectTo")]
    public async Task Goes_back_only_to_an_address_of_the_app(string address, string expected)
    {
        await using var ctx = new FrontEndContext();
        var navigation = ctx.Services.GetRequiredService<BunitNavigationManager>();
        // Set before render, so the component starts at this address.
        navigation.NavigateTo(address);

        ctx.Render<RedirectTo>();

        Assert.Equal(expected, navigation.Uri);
    }
}
