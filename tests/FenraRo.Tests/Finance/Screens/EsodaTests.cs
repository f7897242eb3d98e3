using Bunit;
using Xunit;

namespace FenraRo.Tests.Finance.Screens;

/// <summary>
/// The revenue screens: receipts, debtors, οίκοθεν, revenue documents and the catalogues.
/// </summary>
public class EsodaTests
{
    [Fact]
    public async Task Receipts_list_shows_the_stored_receipts()
    {
        await using var ctx = await FinanceContext.Start();
        await ctx.Store("apodeixeisesodon", new { SeiraAA = "Α/154", Eponymia = "Παπαδόπουλος Γιώργος", AFM = "123456789", EinaiEgkyro = true });

        var app = ctx.OpenFromHome("/esoda/apodeixeis");

        app.WaitForAssertion(() => Assert.Contains("Παπαδόπουλος Γιώργος", app.Markup), TimeSpan.FromSeconds(30));
        Assert.Contains("Α/154", app.Markup);
    }

    [Fact]
    public async Task Oikothen_detail_saves_the_changed_description()
    {
        await using var ctx = await FinanceContext.Start();
        var stored = await ctx.Store("oikothen", new
        {
            SeiraId = 1, AAOikothen = 12, HmerominiaEkdosis = new DateTime(2026, 3, 2), OfeilethsId = 7, TmimaId = 2, YpalilosId = 3,
            EinaiEgkyro = true, Kodikos = "Κ-7", AFM = "099999999", Eponymia = "Καφενείο Η Πλατεία", Perigrafi = "Τέλη καθαριότητας",
            Entries = new[] { new { Id = 1, KAID = 5, AAEggrafis = "1", Perigrafi = "Τέλος", Poso = 10m, SinolikoPoso = 10m } }
        });

        var app = ctx.RenderApp($"/esoda/oikothen/{stored["Id"]}");
        app.WaitForAssertion(() => Assert.Contains("Καφενείο Η Πλατεία", app.Markup), TimeSpan.FromSeconds(30));
        await app.InvokeAsync(() => app.Find("textarea").Input("Τέλη ύδρευσης"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.GetAttribute("title") == "Αποθήκευση").Click());

        var saved = await ctx.Eventually(() => ctx.BackEndClient.GetStringAsync($"api/oikothen/GetByID/{stored["Id"]}"), s => s.Contains("Τέλη ύδρευσης"));
        Assert.Contains("Τέλη ύδρευσης", saved);
        Assert.Contains("\"OfeilethsId\":7", saved);
    }
}
