/*
 * Works out relations between date periods whose start is required and whose end may be null to
 * mean open-ended, and builds new periods by clipping, cutting out and merging. Most methods treat
 * a period as half-open, start included and end excluded, and rely on C# lifted comparisons, where
 * any comparison against a null end is false. The checks throw ArgumentException when an end lies
 * before its start. MergePeriods for non-null ends wraps its input and delegates to the nullable
 * overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.Blazor.NorlaVex.Helpers;

public static class DateHelper
{
    /// <remarks>
    /// It does not account for non-leap years.
    /// </remarks>
    [Obsolete("Use DateTime.DaysInMonth method to achieve this")]
    public static byte MaxDay(byte month)
    {
        // February always gives 29, whatever the year.
        switch (month)
        {
            case 1:
            case 3:
            case 5:
            case 7:
            case 8:
            case 10:
            case 12:
                return 31;
            case 4:
            case 6:
            case 9:
            case 11:
                return 30;
            case 2:
                return 29;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Check if the period is valid: End date after Start date, or, open period, end is null.
    /// </summary>
    public static bool IsPeriodValid(DateTime start, DateTime? end)
    {
        if (end == null)
            return true;

        // Only the date parts are compared, so an end earlier in the day than the start on the
        // same date still counts as valid.
        return end.Value.Date >= start.Date;
    }

    /// <summary>
    /// Compares full date and time; an open period (null end) is never empty.
    /// </summary>
    public static bool IsPeriodEmpty(DateTime start, DateTime? end) => end == start;

    /// <summary>
    /// Check if the date is within the period: greater or equal to Start (included) and less than End (excluded).
    /// </summary>
    public static bool IsDateInPeriod(DateTime date, DateTime start, DateTime? end) => start <= date && (end == null || date < end.Value);

    public static bool DoPeriodsOverlap(DateTime oneStart, DateTime? oneEnd, DateTime otherStart, DateTime? otherEnd)
    {
        // A null end makes the comparison false, so open periods pass this check.
        if (oneEnd < oneStart || otherEnd < otherStart)
            throw new ArgumentException();

        // An empty period overlaps nothing, even when it lies inside the other one.
        if (oneStart == oneEnd || otherStart == otherEnd)
            return false;

        (DateTime start, DateTime? end) marker, other;
        // The earlier-starting period becomes the marker; on equal starts the branch order does
        // not matter because the next check returns true.
        if (oneStart < otherStart)
        {
            marker = (oneStart, oneEnd);
            other = (otherStart, otherEnd);
        }
        else
        {
            marker = (otherStart, otherEnd);
            other = (oneStart, oneEnd);
        }

        if (marker.start == other.start || marker.end == null)
            return true;

        // Ends are excluded, so [1,5) and [5,9) give 5 < 5, false: touching periods do not
        // overlap.
        return other.start < marker.end;
    }

    public static bool IsPeriodContained(DateTime periodStart, DateTime? periodEnd, DateTime containerStart, DateTime? containerEnd)
    {
        if (periodEnd < periodStart || containerEnd < containerStart)
            throw new ArgumentException();

        if (periodStart < containerStart)
            return false;

        // An open container accepts any period that starts at or after its start; a closed one
        // needs a closed period ending no later than its own end, so the end is inclusive here.
        if (containerEnd != null)
        {
            if (periodEnd == null)
                return false;

            if (periodEnd > containerEnd)
                return false;
        }

        return true;
    }

    /// <returns>Returns false if the period ends up empty (start=end).</returns>
    public static bool ConstrainPeriod(ref DateTime periodStart, ref DateTime? periodEnd, DateTime? containerStart, DateTime? containerEnd)
    {
        // A null containerStart makes the comparison false, leaving the start as is.
        if (periodStart < containerStart)
            periodStart = containerStart.Value;

        // An open period takes the container's end, which may itself be null; a closed end is only
        // cut back when it lies after a closed container end.
        if (periodEnd == null || periodEnd > containerEnd)
            periodEnd = containerEnd;

        // E.g. period [5,8) in container [1,5) becomes [5,5), which returns false.
        return periodEnd == null || periodEnd > periodStart;
    }

    /// <remarks>
    /// Assumes section belongs within period, and produces inconsistent results otherwise.
    /// </remarks>
    /// <returns>The complement of the section (first=periodStart, second=periodEnd).</returns>
    public static IList<(DateTime? start, DateTime? end)> RemoveSection(DateTime periodStart, DateTime? periodEnd, DateTime sectionStart, DateTime? sectionEnd)
    {
        if (periodEnd < periodStart || sectionEnd < sectionStart)
            throw new ArgumentException("Invalid Parameters");

        var result = new List<(DateTime? start, DateTime? end)>();

        // Left piece runs from periodStart to whichever comes first of periodEnd and sectionStart.
        if (periodStart < sectionStart)
            result.Add((periodStart, periodEnd < sectionStart ? periodEnd : sectionStart));

        // Right piece runs from sectionEnd to periodEnd, e.g. period [1,10) minus section [3,5)
        // gives [(1,3), (5,10)].
        if (periodEnd == null || periodEnd > sectionEnd)
            result.Add((sectionEnd, periodEnd));

        return result;
    }

    public static IList<(DateTime start, DateTime end)> MergePeriods(ICollection<(DateTime start, DateTime end)> periods)
    {
        // Every input end is non-null and merged ends are always taken from input ends, so .Value
        // cannot meet a null.
        return MergePeriods(periods.Select(x => (x.start, (DateTime?)x.end)).ToList()).Select(x => (x.start, x.end.Value)).ToList();
    }

    public static IList<(DateTime start, DateTime? end)> MergePeriods(ICollection<(DateTime start, DateTime? end)> periods)
    {
        if (periods == null)
            throw new ArgumentNullException();

        // Empty or reversed periods are dropped and the rest sorted by start, so each next period
        // starts no earlier than the last merged one.
        var enumerable = periods.Where(x => x.end == null || x.end > x.start).OrderBy(x => x.start).ToList();

        var merged = new List<(DateTime start, DateTime? end)>();

        // ReSharper disable once ForCanBeConvertedToForeach
        for (int index = 0; index < enumerable.Count; index++)
        {
            var next = enumerable[index];
            if (merged.Count == 0)
            {
                merged.Add(next);
                continue;
            }

            (DateTime start, DateTime? end) last = merged.Last();
            // An open-ended merged period already covers every later start, so nothing more can be
            // added.
            if (last.end == null)
                break;

            // A next period that ends no later than the last merged one lies inside it and is
            // skipped.
            if (next.end == null || last.end < next.end)
            {
                // Touching or overlapping periods are joined, e.g. [1,4), [3,6), [6,7) and [8,9)
                // merge to [1,7) and [8,9).
                if (last.end >= next.start)
                    merged[merged.Count - 1] = (last.start, next.end);
                else
                    merged.Add((next.start, next.end));
            }
        }

        return merged;
    }
}
