/*
 * Drives the payroll front end's DAYK screens end to end. Each test starts a fresh HrisContext,
 * seeds records with ctx.Store, renders the app at a route, acts on the markup and checks what the
 * back end stored. Clicks run inside InvokeAsync so they reach the renderer's dispatcher. Elements
 * that appear only after data loads are looked up inside WaitForAssertion, which retries until the
 * lookup stops throwing or 30 seconds pass. Saves finish asynchronously, so the back end is polled
 * rather than read once.
 */
using Bunit;
using FenraRo.Tests.HrisApp;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenraRo.Tests.MisthodosiaErgazomenoi;

/// <summary>
/// The DAYK statements: the list of employees' DAYK records and the record with its tabs.
/// </summary>
public class DaykTests
{
    [Fact]
    public async Task The_list_shows_the_stored_records_and_the_record_shows_its_own_salary_steps()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Onoma = "Νίκος", Eponimo = "Παπαδόπουλος", Afm = "123456789" });
        // The DAYK record points at the employee by id, and the salary step below points at the
        // DAYK record, so the record page has a step of its own to show.
        var dayk = await ctx.Store("Dayk", new { ErgazomenosId = ergazomenos["Id"], PosostoTeleftaiouEXY = 3 });
        await ctx.Store("DaykKlimakio", new { DaykErgazomenosId = (int)dayk["Id"], KlimakioPerigrafi = "ΜΚ 4", PosostoXronoepidomatos = 12.5 });

        var list = ctx.RenderApp("/m/DaykErgazomenoi");
        list.WaitForAssertion(() => Assert.Contains("123456789", list.Markup), TimeSpan.FromSeconds(30));
        Assert.Contains("Νίκος Παπαδόπουλος", list.Find("tbody").TextContent);

        var record = ctx.RenderApp($"/m/DaykErgazomenos/{dayk["Id"]}");
        record.WaitForAssertion(() => Assert.Contains("ΜΚ 4", record.Markup), TimeSpan.FromSeconds(30));
        // The first two disabled inputs on the record hold the employee's name, surname first, and
        // then the tax number.
        Assert.Equal(new[] { "Παπαδόπουλος Νίκος", "123456789" }, record.FindAll("input[disabled]").Take(2).Select(i => i.GetAttribute("value")));
        // The tax number belongs to the header fields only; the tab content must not repeat it.
        Assert.DoesNotContain("123456789", record.Find(".k-tabstrip-content").TextContent);
    }

    [Fact]
    public async Task A_new_record_is_created_and_the_page_moves_to_its_address()
    {
        await using var ctx = await HrisContext.Start();
        var navigation = ctx.Services.GetRequiredService<NavigationManager>();

        var app = ctx.RenderApp("/m/DaykErgazomenos/0");
        app.WaitForAssertion(() => Assert.Contains("Αποθήκευση", app.Markup), TimeSpan.FromSeconds(30));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Αποθήκευση").Click());

        // The pattern needs an id starting at 1, so the starting address ending in /0 never
        // matches; the test passes only once the page has moved to a stored record.
        app.WaitForAssertion(() => Assert.Matches(@"/m/DaykErgazomenos/[1-9]\d*$", navigation.Uri), TimeSpan.FromSeconds(30));
        var stored = JArray.Parse(await ctx.BackEndClient.GetStringAsync("api/Dayk/GetAll"));
        // Single fails unless exactly one DAYK record exists, so the save created one record and
        // the address carries its id.
        Assert.EndsWith($"/{stored.Single()["Id"]}", navigation.Uri);
    }

    [Fact]
    public async Task The_record_takes_the_payroll_kinds_ticked_in_the_list_its_pen_opens()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Onoma = "Νίκος", Eponimo = "Παπαδόπουλος" });
        var eidos = await ctx.Store("EidosMisthodosias", new { Perigrafi = "Τακτική" });
        var dayk = await ctx.Store("Dayk", new { ErgazomenosId = ergazomenos["Id"] });

        var app = ctx.RenderApp($"/m/DaykErgazomenos/{dayk["Id"]}");
        // The edit button is found by its pen icon; the click sits inside WaitForAssertion so it
        // is retried until the record has rendered.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.QuerySelector("i.fa-pen-to-square") != null).Click(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => app.FindAll(".k-window tbody tr").Single(r => r.TextContent.Contains("Τακτική")).QuerySelector("input[type=checkbox]")!.Change(true), TimeSpan.FromSeconds(30));
        await app.InvokeAsync(() => app.Find(".k-window button[title=Close]").Click());
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Αποθήκευση").Click());

        var saved = new JObject();
        // Polls up to 150 times, 200 ms apart, about 30 seconds, until the stored record holds a
        // non-empty kinds array; a missing field or an empty array keeps the loop going.
        for (var i = 0; i < 150 && saved["EidiMisthodosiasErgazomenou"] is not JArray { Count: > 0 }; i++, await Task.Delay(200))
            saved = JObject.Parse(await ctx.BackEndClient.GetStringAsync($"api/Dayk/GetById/{dayk["Id"]}"));
        Assert.Equal((int)eidos["Id"], (int)saved["EidiMisthodosiasErgazomenou"]!.Single());
    }

    [Fact]
    public async Task The_entries_tab_adds_an_entry_in_the_form_its_add_button_opens()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Onoma = "Νίκος", Eponimo = "Παπαδόπουλος" });
        var dayk = await ctx.Store("Dayk", new { ErgazomenosId = ergazomenos["Id"] });

        var app = ctx.RenderApp($"/m/DaykErgazomenos/{dayk["Id"]}");
        app.WaitForAssertion(() => app.FindAll(".k-tabstrip-items .k-link").First(t => t.TextContent.Trim() == "Εγγραφές ΔΑΥΚ").Click(), TimeSpan.FromSeconds(30));
        // Closest keeps the match to the add button inside the entries grid rather than any other
        // add button on the page.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Προσθήκη" && b.Closest(".k-grid") != null).Click(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => Assert.Contains("Εγγραφή που πάει ΔΑΥΚ", app.Find(".k-window").TextContent), TimeSpan.FromSeconds(30));
        // The save is searched for inside the window, so the entry form's own save is clicked and
        // not the record's.
        await app.InvokeAsync(() => app.Find(".k-window").QuerySelectorAll("button").First(b => b.TextContent.Trim() == "Αποθήκευση").Click());

        var stored = new JArray();
        for (var i = 0; i < 150 && stored.Count == 0; i++, await Task.Delay(200))
            stored = JArray.Parse(await ctx.BackEndClient.GetStringAsync("api/DaykEggrafi/GetAll"));
        // The one stored entry must belong to the DAYK record whose page was open.
        Assert.Equal((int)dayk["Id"], (int)stored.Single()["DaykErgazomenosId"]);
    }
}
