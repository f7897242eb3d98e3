namespace FenraRo.AnthropinoDynamiko.FrontEnd.Extensions;

public static class DateTimeExtensions
{
    /// <summary>
    /// The first day of the date's month, keeping its Kind, at midnight.
    /// </summary>
    public static DateTime FirstDayOfMonth(this DateTime date) => new(date.Year, date.Month, 1, 0, 0, 0, date.Kind);

    /// <summary>
    /// The last day of the date's month, keeping its Kind, at midnight.
    /// </summary>
    public static DateTime LastDayOfMonth(this DateTime date) => date.FirstDayOfMonth().AddMonths(1).AddDays(-1);
}
