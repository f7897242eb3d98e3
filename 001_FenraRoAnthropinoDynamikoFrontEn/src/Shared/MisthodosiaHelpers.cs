using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Shared;

/// <summary>
/// Dates of entry into the payroll, shown with a highlight once they are old.
/// </summary>
public static class MisthodosiaHelpers
{
    /// <summary>
    /// "danger" once the date is at least criticalDays old, "warning" from warningDays, else none.
    /// </summary>
    public static string GetHighlightForDate(this DateTime date, int criticalDays, int warningDays)
    {
        var days = (DateTime.Now.Date - date.Date).TotalDays;
        if (days >= criticalDays) return "danger";
        if (days >= warningDays) return "warning";
        return string.Empty;
    }

    public static MarkupString RenderClearDate(DateTime date, string highlight)
    {
        var text = date.ToString("dd/MM/yyyy HH:mm");
        return (MarkupString)(string.IsNullOrEmpty(highlight) ? $"<span>{text}</span>" : $"<span class=\"text-{highlight} font-weight-bold\">{text}</span>");
    }
}

public static class BrowserHelper
{
    /// <summary>
    /// The entry time is kept as UTC ticks in text; it is shown in the browser's local time.
    /// </summary>
    public static DateTime DetermineDateTimeFromUtcTicksString(string utcTicks)
    {
        return long.TryParse(utcTicks, out var ticks)
            ? new DateTime(ticks, DateTimeKind.Utc).ToLocalTime()
            : DateTime.MinValue;
    }
}
