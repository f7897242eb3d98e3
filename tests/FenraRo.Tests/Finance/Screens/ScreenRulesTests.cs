/*
 * Checks three finance screen rules: which filter criteria PrintFiltersDataService returns for
 * each printout type, that the statement's DynamicFilters renders the no-movements message as a
 * text box, and that editing the amount of an οίκοθεν charge line recomputes its VAT and total.
 * The two rendering tests each start their own FinanceContext and dispose of it through await
 * using.
 */
using Bunit;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using Xunit;

namespace FenraRo.Tests.Finance.Screens;

/// <summary>
/// Rules the finance screens hold: the print filters of each printout, the amounts of an οίκοθεν
/// charge.
/// </summary>
public class ScreenRulesTests
{
    // The lists that print with filters get their filter set; a single οίκοθεν prints with none.
    [Theory]
    [InlineData(TiposEggrafou.Esoda_KatastasiApodixeon, "ApodeixhIds")]
    [InlineData(TiposEggrafou.Esoda_ParastatikaList, "MeYpoloipo")]
    [InlineData(TiposEggrafou.Esoda_Grammatio_EisprakseisPeriodou, "EidosXreosisTameiouEsodonId")]
    [InlineData(TiposEggrafou.Esoda_KiniseisOfeiletiByXreosi, "OfeilethsId")]
    [InlineData(TiposEggrafou.Oikothen, null)]
    public void Print_filters_follow_the_printout(TiposEggrafou printout, string filter)
    {
        // Each row names one criterion, matched by Name, that the printout must offer; a null
        // filter means the printout must have no criteria at all.
        var filters = new PrintFiltersDataService().GetPrintFilterCriteria(printout);

        if (filter == null) Assert.Empty(filters);
        else Assert.Contains(filters, f => f.Name == filter);
    }

    [Fact]
    public async Task Statement_print_filters_take_the_empty_printout_text_in_a_text_box()
    {
        await using var ctx = await FinanceContext.Start();
        var filters = new PrintFiltersDataService().GetPrintFilterCriteria(TiposEggrafou.Esoda_KiniseisOfeiletiByXreosi).ToList();
        // Every criterion is marked selected before the render, so the check runs against the
        // filters in their selected state.
        filters.ForEach(f => f.IsSelected = true);

        var cut = ctx.Render<DynamicFilters>(ps => ps.Add(p => p.Criteria, filters));

        // The field is located by its name attribute and must be a plain text input; the wait
        // retries for up to five seconds while the component renders.
        cut.WaitForAssertion(() => Assert.Equal("text", cut.Find("input[name=KiniseisMessageForNoKiniseis]").GetAttribute("type")), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task Oikothen_charge_recomputes_its_vat_and_total_from_the_amount()
    {
        await using var ctx = await FinanceContext.Start();
        // The stored charge has a single line: amount 10 at 24% VAT, which gives VAT 2.4 and a
        // total of 12.4.
        var stored = await ctx.Store("oikothen", new
        {
            SeiraId = 1, HmerominiaEkdosis = new DateTime(2026, 3, 2), OfeilethsId = 7, TmimaId = 2, YpalilosId = 3, EinaiEgkyro = true,
            Kodikos = "Κ-7", AFM = "099999999", Eponymia = "Καφενείο Η Πλατεία",
            Entries = new[] { new { Id = 1, KAID = 5, AAEggrafis = "1", Perigrafi = "Τέλος", PosostoFPA = 24m, Poso = 10m, PosoFPA = 2.4m, SinolikoPoso = 12.4m } }
        });
        var app = ctx.OpenFromHome($"/esoda/oikothen/{stored["Id"]}");
        // Waits up to 30 seconds for the edit button (Επεξεργασία) to appear once the charge has
        // loaded.
        app.WaitForAssertion(() => Assert.NotEmpty(app.FindAll("button[title='Επεξεργασία']")), TimeSpan.FromSeconds(30));

        await app.InvokeAsync(() => app.Find("button[title='Επεξεργασία']").Click());
        // Of the line's values, only the amount starts with "10"; 2.4, 12.4 and 24 do not. So this
        // selects the amount field and sets it to 100.
        await app.InvokeAsync(() => app.FindAll("tbody input").First(i => i.GetAttribute("value")?.StartsWith("10") == true).Change("100"));

        // At 24%, an amount of 100 gives VAT 24 and a total of 124. An input that starts with
        // "124" shows the total was recomputed from the new amount.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll("tbody input"), i => i.GetAttribute("value")?.StartsWith("124") == true), TimeSpan.FromSeconds(5));
    }
}
