namespace FenraRo.Core.Extensions;

public static class DateTimeExtensions
{
    /// <summary>
    /// Whether the date falls from start to end, both included; a null end leaves the period open.
    /// </summary>
    public static bool IsDateInPeriod(this DateTime date, DateTime start, DateTime? end) =>
        start <= date && (end == null || date <= end.Value);
}
