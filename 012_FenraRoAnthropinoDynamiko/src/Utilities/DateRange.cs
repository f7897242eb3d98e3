namespace FenraRo.AnthropinoDynamiko.Utilities;

/// <summary>
/// A span of time from Start to End, both ends included.
/// </summary>
public class DateRange
{
    public DateTime Start { get; }
    public DateTime End { get; }

    public DateRange(DateTime start, DateTime end)
    {
        Start = start;
        End = end;
    }

    /// <summary>
    /// True when the two ranges share at least one instant (touching ends count).
    /// </summary>
    public bool Intersects(DateRange other)
    {
        return Start <= other.End && other.Start <= End;
    }
}
