/*
 * Renders three NorlaVex components with bUnit against a stub back end that runs in-process on the
 * ASP.NET Core test server. InitializeAsync starts that back end first. It then registers the
 * app's services and points the named "CrudHttpClient" at the test server, so the components'
 * requests reach the same back end. Each test seeds data over HTTP through a test client, renders
 * one component and drives it. It then checks either the rendered markup or what the back end
 * returns afterwards.
 */
using System.Net.Http.Json;
using Bunit;
using FenraRo.Blazor.NorlaVex;
using FenraRo.Blazor.NorlaVex.Components;
using FenraRo.Blazor.NorlaVex.Components.ApplicationUsers;
using FenraRo.Blazor.NorlaVex.Models.Dto;
using FenraRo.Blazor.NorlaVex.Models.Enums;
using FenraRo.Core.Models;
using FenraRo.Core.Models.Enums;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using StubBackEnd = FenraRo.BackEnd.Stub.BackEnd;

namespace FenraRo.Tests.NorlaVex;

/// <summary>
/// The users list, the user edit screen and the settings, with the services registered as the app does, against the stand-in back end.
/// </summary>
public class ApplicationUsersDetailTests : BunitContext, IAsyncLifetime
{
    /// <summary>
    /// Created in InitializeAsync and disposed in DisposeAsync. xUnit makes a new class instance
    /// for each test, so every test gets a fresh, empty back end.
    /// </summary>
    private WebApplication _backEnd;

    public async Task InitializeAsync()
    {
        _backEnd = StubBackEnd.Create([], b => b.WebHost.UseTestServer());
        await _backEnd.StartAsync();
        Services.AddNorlaVex(new Uri("http://localhost/"));
        // Replaces the named client's primary handler with the test server's handler, so the
        // components' calls stay in memory and reach this test's back end.
        Services.AddHttpClient("CrudHttpClient").ConfigurePrimaryHttpMessageHandler(() => _backEnd.GetTestServer().CreateHandler());
        Services.AddToaster();
    }

    async Task IAsyncLifetime.DisposeAsync() => await _backEnd.DisposeAsync();

    [Fact]
    public async Task Saving_a_read_only_user_clears_every_permission()
    {
        var http = _backEnd.GetTestClient();
        // Both CanCancel and CanCreateXK start true, so the test can see the save turn them off.
        // The Id the back end assigns is the one the form loads.
        var created = await (await http.PostAsJsonAsync("api/ApplicationUsers/Create",
            new ApplicationUserDto { Id = "", FullName = "Μαρία", Email = "maria@example.gr", AppRole = AppRoles.Ypallilos, CanCancel = true, CanCreateXK = true }))
            .Content.ReadFromJsonAsync<ApplicationUserDto>();
        var closed = new TaskCompletionSource<bool>();
        var cut = Render<ApplicationUsersDetail>(ps => ps
            .Add(p => p.UserId, created.Id)
            .Add(p => p.CurrentUserInfo, new ApplicationUserDto { AppRole = AppRoles.SuperAdmin })
            .Add(p => p.CloseModal, (bool saved) => closed.SetResult(saved)));

        // The form renders again once its load has ended: each step retries on the current render.
        cut.WaitForAssertion(() => cut.Find("input[name=IsReadOnly]").Change(true), TimeSpan.FromSeconds(30));
        // The primary button is the one that saves. It is retried until the reloaded form has it.
        cut.WaitForAssertion(() => cut.Find("button.btn-primary").Click(), TimeSpan.FromSeconds(30));
        Assert.True(await closed.Task.WaitAsync(TimeSpan.FromSeconds(30))); // true: closed after saving
        cut.WaitForAssertion(() => cut.Find("button.btn-primary"), TimeSpan.FromSeconds(30)); // the form is drawn again after the save

        // Reads the user back from the back end instead of the form, so the check covers what was
        // actually stored.
        var saved = await http.GetFromJsonAsync<ApplicationUserDto>($"api/ApplicationUsers/GetById/{created.Id}");
        Assert.True(saved.IsReadOnly);
        // CanDelete was never set on create, yet all three must read false rather than null once
        // the user is read-only.
        Assert.Equal(new bool?[] { false, false, false }, new[] { saved.CanDelete, saved.CanCancel, saved.CanCreateXK });
    }

    [Fact]
    public async Task The_import_window_lists_the_users_it_reads()
    {
        await _backEnd.GetTestClient().PostAsJsonAsync("api/ApplicationUsers/Create",
            new ApplicationUserDto { Id = "", FullName = "Νίκος", Email = "nikos@example.gr", AppRole = AppRoles.SuperAdmin });
        var cut = Render<ApplicationUsersList>();

        // The first outline-light button opens the import window.
        cut.WaitForElement("button.btn-outline-light", TimeSpan.FromSeconds(30)).Click();

        // Last() takes the most recently opened window, so another window already on the page
        // cannot satisfy the check.
        cut.WaitForAssertion(() => Assert.Contains("nikos@example.gr", cut.FindAll(".k-window").Last().TextContent), TimeSpan.FromSeconds(30));
    }

    [Fact]
    public async Task A_list_setting_offers_its_choices()
    {
        // ValueOptions carries the choices as JSON text with Id and Perigrafi fields. The dropdown
        // is expected to show each Perigrafi as an item.
        await _backEnd.GetTestClient().PostAsJsonAsync("api/Configurations/Create", new ConfigurationGroupDto { Id = "g", Description = "Γενικές", CanShowOptions = true,
            ConfigurationOptions = [new ConfigurationOptionDto { Id = "o", Description = "Πόλη", ConfigurationType = MetaTypeEnum.Select, ValueOptions = "[{\"Id\":\"1\",\"Perigrafi\":\"Αθήνα\"}]" }] });
        var cut = Render<Configuration>(ps => ps.Add(p => p.ApplicationUserDto, new ApplicationUserDto()));

        cut.WaitForElement(".k-dropdownlist .k-input-inner", TimeSpan.FromSeconds(30)).Click();

        // Each item's text must equal the Perigrafi exactly.
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll("li.k-list-item"), li => li.TextContent == "Αθήνα"), TimeSpan.FromSeconds(30));
    }
}
