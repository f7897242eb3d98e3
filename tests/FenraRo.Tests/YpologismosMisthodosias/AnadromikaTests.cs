/*
 * Checks the retroactive runs of the payroll app. The list and the form are rendered and saved
 * against the test back end, and a run shows only its own employees. The step and edit flags of
 * the state service are checked for each pair of states. A manual run is started through the hub,
 * and changing the run's type resets how deductions are reckoned. The state service is built with
 * null dependencies wherever only its computed flags or the DTO it holds are used.
 */
using Bunit;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.Tests.HrisApp;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenraRo.Tests.YpologismosMisthodosias;

/// <summary>
/// The retroactive runs: their list, a new run, and the rules of its steps and form.
/// </summary>
public class AnadromikaTests
{
    [Fact]
    public async Task The_list_shows_the_stored_runs_and_a_new_run_is_saved_and_opened()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("Anadromika", new { Perigrafi = "Αναδρομικά ΣΣΕ", Typos = (int)TyposAnadromikon.AnadromikaApodochon });
        // The navigation manager is read after saving to find the Id of the new run from the
        // address.
        var navigation = ctx.Services.GetRequiredService<NavigationManager>();

        var list = ctx.RenderApp("/m/anadromika");
        list.WaitForAssertion(() => Assert.Contains("Αναδρομικά ΣΣΕ", list.Find("tbody").TextContent), TimeSpan.FromSeconds(30));

        // Id 0 in the address opens the form for a new run.
        var form = ctx.RenderApp("/m/anadromika/0");
        form.WaitForAssertion(() => Assert.Contains("Αναδρομικό", form.Markup), TimeSpan.FromSeconds(30));
        // The input is found by the parent of the label Περιγραφή, so the order of fields on the
        // form does not matter.
        await form.InvokeAsync(() => form.FindAll("label").First(l => l.TextContent == "Περιγραφή").ParentElement.QuerySelector("input").Change("Αναδρομικά Επιδόματος"));
        await form.InvokeAsync(() => form.FindAll("button").First(b => b.TextContent.Trim() == "Αποθήκευση").Click());

        // The regex only accepts a positive Id at the end of the address, so staying on /0 fails.
        form.WaitForAssertion(() => Assert.Matches(@"/m/anadromika/[1-9]\d*$", navigation.Uri), TimeSpan.FromSeconds(30));
        // The new run is taken as the last item of GetAll, after the run stored at the start.
        var stored = (JObject)JArray.Parse(await ctx.BackEndClient.GetStringAsync("api/Anadromika/GetAll")).Last;
        Assert.Equal("Αναδρομικά Επιδόματος", (string)stored["Perigrafi"]);
    }

    [Fact]
    public async Task A_run_lists_its_own_employees()
    {
        await using var ctx = await HrisContext.Start();
        var run = await ctx.Store("Anadromika", new { Perigrafi = "Αναδρομικά ΣΣΕ", Typos = (int)TyposAnadromikon.AnadromikaApodochon });
        await ctx.Store("AnadromikoErgazomenos", new { AnadromikoId = (int)run["Id"], ErgazomenosId = 7, Afm = "111222333" });
        // This employee belongs to another run's Id, so it must not be listed.
        await ctx.Store("AnadromikoErgazomenos", new { AnadromikoId = (int)run["Id"] + 100, ErgazomenosId = 8, Afm = "444555666" });

        var app = ctx.RenderApp($"/m/anadromika/{run["Id"]}");

        app.WaitForAssertion(() => Assert.Contains("111222333", app.Markup), TimeSpan.FromSeconds(30));
        Assert.DoesNotContain("444555666", app.Markup);
    }

    /// <summary>
    /// Each row gives the payroll state, the retroactive state, and the expected Step1, Step2,
    /// Step3 and Editable. Only a new run is editable, and the SeYpologismo row opens no step.
    /// </summary>
    [Theory]
    [InlineData(KatastasiYpologismouMisthodosias.Neos, null, true, false, false, true)]
    [InlineData(KatastasiYpologismouMisthodosias.EpikyrothikanOrganogramma, KatastasiYpologismouAnadromikou.AnaktithikanErgazomenoi, true, false, false, false)]
    [InlineData(KatastasiYpologismouMisthodosias.EpikyrothikanOrganogramma, KatastasiYpologismouAnadromikou.EpikyrothikanErgazomenoi, false, true, false, false)]
    [InlineData(KatastasiYpologismouMisthodosias.EpikyrothikanOrganogramma, KatastasiYpologismouAnadromikou.EpikyrothikanStoicheia, false, false, true, false)]
    [InlineData(KatastasiYpologismouMisthodosias.SeYpologismo, KatastasiYpologismouAnadromikou.EpikyrothikanStoicheia, false, false, false, false)]
    public void Each_step_opens_only_from_the_states_before_it(KatastasiYpologismouMisthodosias ypologismos, KatastasiYpologismouAnadromikou? anadromiko,
        bool step1, bool step2, bool step3, bool editable)
    {
        var state = new AnadromikaStateService(null, null, null, null, null, null, null, false)
        {
            Anadromiko = new AnadromikoDetailDto { KatastasiYpologismou = ypologismos, KatastasiAnadromikou = anadromiko }
        };

        // Comparing one tuple reports all four flags together when any of them is wrong.
        Assert.Equal((step1, step2, step3, editable), (state.Step1, state.Step2, state.Step3, state.Editable));
    }

    [Fact]
    public async Task A_manual_run_goes_on_to_its_calculation()
    {
        await using var ctx = await HrisContext.Start(withHub: true);
        var hub = ctx.Services.GetRequiredService<MisthodosiaSignalrService>();
        var calculated = new TaskCompletionSource();
        // The handler is added before the hub starts, so a fast progress event still completes the
        // wait.
        hub.OnYpologismosAnadromikonProgressed += (_, _) => calculated.TrySetResult();
        await hub.InitHubAsync();
        // Only the hub is passed in, since the manual start needs it and the other dependencies
        // are not used here.
        var state = new AnadromikaStateService(null, null, hub, null, null, null, null, false)
        {
            Anadromiko = new AnadromikoDetailDto { Id = 1, KatastasiYpologismou = KatastasiYpologismouMisthodosias.Neos, ChirokinitoAnadromiko = true }
        };

        await state.OnYpologismosChirokinitoClicked();

        await calculated.Task.WaitAsync(TimeSpan.FromSeconds(30));
    }

    [Theory]
    [InlineData(TyposAnadromikon.DiorthotikoChoris, TroposYpologismouKratiseon.YpologismosKataTinPliromi, false)]
    [InlineData(TyposAnadromikon.Exagora, TroposYpologismouKratiseon.YpologismosKataTinPliromi, true)]
    [InlineData(TyposAnadromikon.AnadromikaApodochon, null, false)]
    public void The_type_sets_how_deductions_are_reckoned_and_whether_the_run_is_manual(TyposAnadromikon typos, TroposYpologismouKratiseon? tropos, bool chirokinito)
    {
        // Every run starts as manual with TrexousesKratisis, so each row shows what the type
        // change resets.
        var state = new AnadromikaStateService(null, null, null, null, null, null, null, false)
        {
            Anadromiko = new AnadromikoDetailDto { Typos = typos, TroposYpologismouKratiseon = TroposYpologismouKratiseon.TrexousesKratisis, ChirokinitoAnadromiko = true }
        };
        var form = new AnadromikaInfo { AnadromikaStateService = state };

        // The handler is called directly on a component that is never rendered, and it only uses
        // the state service it was given.
        form.OnTyposYpologismouChanged();

        Assert.Equal(tropos, state.Anadromiko.TroposYpologismouKratiseon);
        Assert.Equal(chirokinito, state.Anadromiko.ChirokinitoAnadromiko);
        // The deduction choice shows only when a way of reckoning is set and the run is not
        // manual. Exagora sets KataTinPliromi but is manual, so it stays hidden.
        Assert.Equal(tropos != null && !chirokinito, form.IsVisibleTropos);
    }
}
