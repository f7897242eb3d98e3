/*
 * Loads per-day absence percentages for one unit over a window of whole weeks and turns them into
 * scheduler view models and coloured heat map cells. Initialization, week navigation and the
 * subordinate-units toggle all go through DateChangedHandler. It stores the date, recomputes the
 * Monday-aligned Apo/Eos window, then reloads. LoadPosostaApousion reads Apo and Eos, so they must
 * be set before it runs. Each returned day becomes a cell with a Greek abbreviated day name, a
 * week-range label and a colour band, and the unit titles come from the first returned item.
 */
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.Utilities;
using System.Globalization;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio;

[Microsoft.AspNetCore.Components.Layout(typeof(LayoutChooser))]
public partial class ProvoliApousionLogoAdeias : ComponentBase
{
    /// <summary>
    /// Sets the window length: before alignment Eos is the start date plus HowManyWeeksAhead*7-1
    /// days, so the default of 3 gives a 21-day window.
    /// </summary>
    [Parameter] public int HowManyWeeksAhead { get; set; } = 3;
    [Parameter] public int MonadaId { get; set; }
    [Parameter] public bool MeYfistamenes { get; set; }
    [Parameter] public bool ShowMeYfisamenesEnabled { get; set; }
    [Parameter] public DateTime StartDate { get; set; }
    [Parameter] public bool ShowMonadaIerarxikiPerigrafi { get; set; }

    [Inject] private AitisiAdeiasHttpService _aitisiAdeiasHttpService { get; set; }

    public DateTime Apo { get; set; }
    public DateTime Eos { get; set; }
    public bool IsLoading { get; set; }
    public SchedulerView CurrentView { get; set; } = Telerik.Blazor.SchedulerView.Month;
    public DateTime DayStart { get; set; } = new(2000, 1, 1, 0, 0, 0);
    public List<KeliPosostonApousionVm> KeliaApousionVms { get; set; } = new();
    public List<HeatmapDataDto> HeatMapData { get; set; } = new();
    public string? MonadaIerarxikiPerigrafi { get; set; } = null;
    public string? MonadaTitlos { get; set; } = null;
    /// <summary>
    /// Kendo-style template that renders each series point's PercentageValue field.
    /// </summary>
    public string MySeriesTemplate = $"#=dataItem.PercentageValue#";

    protected override async Task OnInitializedAsync()
    {
        await DateChangedHandler(StartDate);
    }

    private async Task DateChangedHandler(DateTime currDate)
    {
        StartDate = currDate;

        // This must run before the load, because the request is built from the Apo and Eos this
        // step sets.
        _SetApoEosForHeatMap(currDate);

        await LoadPosostaApousion();
    }

    /// <summary>
    /// The toggle keeps the current StartDate and only reloads with the new subordinate-units flag.
    /// </summary>
    private async Task OnMeYfistamenesChanged(bool meYfistamenes)
    {
        MeYfistamenes = meYfistamenes;
        await DateChangedHandler(StartDate);
    }

    public async Task LoadPosostaApousion()
    {
        IsLoading = true;

        var request = new GetPosostaApousionMonadasRequest() { Apo = Apo, Eos = Eos, MonadaId = MonadaId, Ifistamenes = MeYfistamenes };

        var response = await _aitisiAdeiasHttpService.GetPosostaApousionMonadas(request);

        // On a null or empty response, the heat map and cells are cleared; the unit's titles stay.
        if (response != null && response.Any())
        {
            KeliaApousionVms = response.Select(k => new KeliPosostonApousionVm(k)).ToList();
            // Day names come from the Greek culture, so Day holds a Greek abbreviated weekday
            // name.
            CultureInfo culture = new CultureInfo("el-GR");
            DateTimeFormatInfo dtfi = culture.DateTimeFormat;

            // Dictionary to store weeks and their corresponding dates
            var weeks = GetEvdomadesDiastimatos(request.Apo, request.Eos);

            HeatMapData = response.Select(k => new HeatmapDataDto
            {
                Day = dtfi.GetAbbreviatedDayName(k.Imera.DayOfWeek),
                Value = k.ApousiesPercentage,
                Week = _getWeekDescription(weeks, k.Imera),
                Date = k.Imera,
                ApousiesErgazomenon = k.ApousiesErgazomenon,
                TotalTopothetiseis = k.TotalTopothetiseis,
                MonadaTitlos = k.MonadaTitlos,
                MonadaIerarxikiPerigrafi = k.MonadaIerarxikiPerigrafi,
                Color = _getHeatMapFieldColor(k.ApousiesPercentage)
            })
            .ToList();


            // Every item is assumed to belong to the same unit, so the titles are read from the
            // first one.
            MonadaIerarxikiPerigrafi = response.FirstOrDefault()?.MonadaIerarxikiPerigrafi;

            MonadaTitlos = response.FirstOrDefault()?.MonadaTitlos;

        }
        else
        {
            KeliaApousionVms = new();
            HeatMapData = new();
        }

        IsLoading = false;
    }

    private async Task OnMoveWeeks(int howManyWeeks)
    {
        // This steps from Apo, which is already a Monday, rather than from StartDate. The new
        // StartDate is therefore itself a Monday, and alignment leaves it unchanged.
        var newDate = Apo.AddDays(howManyWeeks*7);
        await DateChangedHandler(newDate);
    }

    /// <summary>
    /// Worked example for a Wednesday with 3 weeks: Apo starts on that Wednesday and Eos is 20 days
    /// later. Walking back to Monday gives cnt=2, so both ends shift by 2 and the window runs
    /// Monday to Sunday. The constructor and .Date drop any time of day.
    /// </summary>
    private void _SetApoEosForHeatMap(DateTime currentDate)
    {
        Apo = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day);
        var cnt = 0;

        Eos = Apo.AddDays(HowManyWeeksAhead * 7 - 1);

        while (Apo.DayOfWeek != DayOfWeek.Monday)
        {
            cnt++;
            Apo = Apo.AddDays(-1);
        }

        Eos = Eos.Date.AddDays(-cnt);
    }

    /// <summary>
    /// Returns a "dd/MM/yy - dd/MM/yy" label built from the first and last dates of the week
    /// holding imera. If no week holds that day, the label is an empty string.
    /// </summary>
    private string _getWeekDescription(Dictionary<int, List<DateTime>> weeks, DateTime imera)
    {
        string result = "";
        foreach (var week in weeks)
        {
            if (week.Value.Any(d => d.Date == imera.Date))
            {
                var firstDate = week.Value.First();
                var lastDate = week.Value.LastOrDefault();
                result = $"{firstDate.ToString("dd/MM/yy")} - {lastDate.ToString("dd/MM/yy")}";
                break;
            }
        }
        return result;
    }

    private string _getHeatMapFieldColor(decimal percentage)
    {
        // The incoming percentage is a fraction, so 0.3 becomes 30 and falls in the 25–50 band. A
        // value below 0 or above 100 after scaling falls through to black.
        var actualPercentage = percentage * 100;

        string color = actualPercentage switch
        {
            0 => "#deecfb",
            > 0 and < 25 => "#bedaf7",
            >= 25 and < 50 => "#7ab3ef",
            >= 50 and < 75 => "#368ce7",
            >= 75 and <= 100 => "#1666ba",
            _ => "black"
        };
        return color;
    }

    /// <summary>
    /// Splits the dates from AllDatesBetween, in the order returned, into consecutive chunks of
    /// seven keyed from 1. A chunk starts on Monday only because Apo is aligned to Monday, and the
    /// last chunk can be shorter if the range is not a whole number of weeks.
    /// </summary>
    private static Dictionary<int, List<DateTime>> GetEvdomadesDiastimatos(DateTime apo, DateTime eos)
    {
        // Get all dates between apo and eos
        var dates = DateTimeHelper.AllDatesBetween(apo, eos);

        // Dictionary to store weeks and their corresponding dates
        var weeks = new Dictionary<int, List<DateTime>>();

        int count = 0;
        int week = 1;

        // Group dates into weeks starting from Monday
        foreach (var date in dates)
        {
            if (weeks.TryGetValue(week, out List<DateTime>? value))
            {
                value.Add(date);
            }
            else
            {
                weeks.Add(week, new List<DateTime> { date });
            }

            count++;

            // Every seventh date closes the current week, so the next date opens a new key.
            if (count % 7 == 0)
            {
                week++;
            }
        }

        return weeks;
    }
}
