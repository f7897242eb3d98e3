/*
 * Pins three helpers. The week from GetEvdomadaPouPeriexeiTinImerominia runs from a Monday to the
 * following Sunday. MinutesToTimeFormat prints signed hh:mm or labelled text. IsTimePartBefore
 * compares strictly and rejects 24:00 with ArgumentException.
 */
using FenraRo.AnthropinoDynamiko.Utilities;
using Xunit;

namespace FenraRo.Tests.AnthropinoDynamiko;

public class DateTimeHelperTests
{
    [Theory]
    [InlineData("2024-03-11", "2024-03-11")] // Monday
    [InlineData("2024-03-17", "2024-03-11")] // Sunday closes the week
    public void Week_runs_monday_to_sunday(string date, string monday)
    {
        var week = DateTimeHelper.GetEvdomadaPouPeriexeiTinImerominia(DateTime.Parse(date));
        Assert.Equal(DateTime.Parse(monday), week.Start);
        // 2024-03-17 is a Sunday, so it falls in the week starting six days earlier, on
        // 2024-03-11. End is checked as Start plus six days.
        Assert.Equal(DateTime.Parse(monday).AddDays(6), week.End);
    }

    [Theory]
    [InlineData(-90, false, "-01:30")]
    [InlineData(0, false, "00:00")]
    [InlineData(61, true, "1 ΩΡΑ, 1 ΛΕΠΤΟ")]
    [InlineData(120, true, "2 ΩΡΕΣ")]
    public void Minutes_print_as_time(int minutes, bool labels, string expected)
    {
        // -90 keeps its sign as -01:30, and 0 gives 00:00. With labels, 61 = 60 + 1 gives one of
        // each unit, and 120 gives 2 ΩΡΕΣ with the zero-minute part left out.
        Assert.Equal(expected, DateTimeHelper.MinutesToTimeFormat(minutes, labels));
    }

    [Theory]
    [InlineData("08:00", "15:30", true)]
    [InlineData("15:30", "08:00", false)]
    [InlineData("08:00", "08:00", false)]
    public void Time_parts_compare(string a, string b, bool before)
    {
        Assert.Equal(before, a.IsTimePartBefore(b));
        // Equal times count as not before. 24:00 throws whatever the other time is, so hours must
        // stay below 24.
        Assert.Throws<ArgumentException>(() => "24:00".IsTimePartBefore(b));
    }
}
