using System.Text;

namespace FenraRo.AnthropinoDynamiko.Utilities;

public static class DateTimeHelper
{

    /// <summary>
    /// Compares two time parts in HH:MM format without timezone support
    /// </summary>
    /// <param name="timeParts">An array with exactly two timeparts with format HH:MM eg { "08:00", "15:30" }</param>
    /// <exception cref="ArgumentException"></exception>
    public static int CompareTimeParts(params string[] timeParts)
    {
        // Exactly two values are required even though the signature is params.
        if (timeParts.Length != 2)
        {
            throw new ArgumentException("Exactly 2 arguments excpected");
        }

        foreach (var item in timeParts)
        {
            // The hour may be one or two digits, so "8:05" passes but "24:00" and "08:5" do not.
            if (!System.Text.RegularExpressions.Regex.IsMatch(item, @"^(?:[01]?[0-9]|2[0-3]):[0-5][0-9]$"))
                throw new ArgumentException($"{item} is not a valid timepart. Expected format is HH:mm");
        }

        var partA = TimeSpan.Parse(timeParts[0]);
        var partB = TimeSpan.Parse(timeParts[1]);

        // TimeSpan.Compare returns only -1, 0 or 1, which the IsTimePart helpers match exactly.
        return TimeSpan.Compare(partA, partB);
    }

    /// <summary>
    /// Converts a DateTime to a Guid built from its ticks.
    /// When dateOnly = true the time part is dropped first.
    /// </summary>
    public static Guid ToGuid(this DateTime dt, bool dateOnly = true)
    {
        if(dateOnly)
            dt = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);

        // The 8 tick bytes fill the first half of the Guid and the rest are zero, so equal dates
        // (or equal instants) give equal Guids.
        byte[] guidBytes = BitConverter.GetBytes(dt.Ticks);
        Array.Resize(ref guidBytes, 16);

        return new Guid(guidBytes);
    }

    /// <summary>
    /// Checks if A time "happens" before b. Only works on 2 HH:MM string parts (00:00-23:59). 
    /// No support for timezones
    /// </summary>
    public static bool IsTimePartBefore(this string timePartA, string timePartB)
    {
        return CompareTimeParts(timePartA, timePartB) == -1;
    }

    /// <summary>
    /// Checks if A time "happens" after b. Only works on 2 HH:MM string parts (00:00-23:59). No support for timezones
    /// </summary>
    public static bool IsTimePartAfter(this string timePartA, string timePartB)
    {
        return CompareTimeParts(timePartA, timePartB) == 1;
    }

    /// <summary>
    /// Checks if 2 times are exaclty same (HH:MM). No support for timezones
    /// </summary>
    public static bool AreTimePartsEqual(string timePartA, string timePartB)
    {
        return CompareTimeParts(timePartA, timePartB) == 0;
    }

    /// <summary>
    /// Checks if A time "happens" before or the same as b. Only works on 2 HH:MM string parts (00:00-23:59). No support for timezones
    /// </summary>
    public static bool IsTimePartBeforeOrEqual(this string timePartA, string timePartB)
    {
        // Both calls validate and parse again; invalid input throws from the first.
        return IsTimePartBefore(timePartA, timePartB) || AreTimePartsEqual(timePartA, timePartB);
    }

    /// <summary>
    /// Checks if A time "happens" after or the same as b. Only works on 2 HH:MM string parts (00:00-23:59). No support for timezones
    /// </summary>
    public static bool IsTimePartAfterOrEqual(this string timePartA, string timePartB)
    {
        return IsTimePartAfter(timePartA, timePartB) || AreTimePartsEqual(timePartA, timePartB);
    }

    /// <summary>
    /// Επιστρέφει κάθε ημερομηνία μεταξύ αυτής που του δίνει τα ορίσματα start έως end
    /// </summary>
    public static IEnumerable<DateTime> AllDatesBetween(DateTime start, DateTime end)
    {
        // The check uses dates only, so a start later on the same day is allowed.
        if (start.Date > end.Date)
        {
            throw new ArgumentException("start Date cannot be biger than end Date");
        }

        var dates = new List<DateTime>();
        // Starts at midnight of start and compares to the full end value, so the end day is
        // included whatever its time.
        for (var dt = start.Date; dt <= end; dt = dt.AddDays(1))
        {
            dates.Add(dt);
        }

        return dates;
    }

    public static DateTime GetClosestDateTo(this IEnumerable<DateTime> datesList, DateTime toDate)
    {
        // Throws on an empty sequence; on ties the first item in input order wins because OrderBy
        // is stable.
        return datesList.OrderBy(t => Math.Abs((t - toDate).Ticks)).First();
    }
    public static TimeSpan GetClosestTimeTo(this IEnumerable<TimeSpan> timesList, TimeSpan toDate)
    {
        return timesList.OrderBy(t => Math.Abs((t - toDate).Ticks)).First();
    }

    /// <summary>
    /// Επιστρέφει γύρισμα σε αυτή την ημερομηνία, με τα δευτερόλεπτα και τη δεκατομμυριά τους μηδενισμένα
    /// </summary>
    public static DateTime? TrimSeconds(this DateTime? dt)
    {
        if (dt == null)
        {
            return null;
        }

        var dtv = dt.Value;
        // Kind is kept so UTC and local values stay distinguishable after trimming.
        return new DateTime(dtv.Year, dtv.Month, dtv.Day, dtv.Hour, dtv.Minute, 0, 0, dtv.Kind);
    }

    /// <summary>
    /// Επιστρέφει γύρισμα σε αυτή την ημερομηνία, με τα δευτερόλεπτα και τη δεκατομμυριά τους μηδενισμένα
    /// </summary>
    public static DateTime TrimSeconds(this DateTime dt)
    {
        return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0, 0, dt.Kind);
    }

    public static DateTime? TrimMilliseconds(this DateTime? dt)
    {
        if (dt == null)
        {
            return null;
        }

        var dtv = dt.Value;
        return new DateTime(dtv.Year, dtv.Month, dtv.Day, dtv.Hour, dtv.Minute, dtv.Second, 0, dtv.Kind);
    }


    public static string GetMonthName(int? month)
    {
        if (month is null || month <= 0)
            return " - ";
        else
        {
            // Any year works here since only the month name is read; a month above 12 throws.
            DateTime dateObj = new DateTime(2021, month.Value, 1);

            return dateObj.ToString("MMMM",
                new System.Globalization.CultureInfo("el-GR"));
        }
    }

    public static int GetAgeOn(this DateTime dateOfBirth, DateTime onDate)
    {


        // Dates packed as yyyymmdd, e.g. 20240315 - 20000316 = 239999, / 10000 = 23, because the
        // birthday has not yet come.
        var a = (onDate.Year * 100 + onDate.Month) * 100 + onDate.Day;
        var b = (dateOfBirth.Year * 100 + dateOfBirth.Month) * 100 + dateOfBirth.Day;

        return (a - b) / 10000;
    }

    public static int GetMonthDiff(DateTime dateA, DateTime dateB)
    {
        // Day of month is ignored, so Jan 31 and Feb 1 differ by 1.
        int now = (dateA.Year * 12) + dateA.Month;
        int then = (dateB.Year * 12) + dateB.Month;

        return Math.Abs(now - then);
    }


    public static List<DateTime> MonthsBetween(
        DateTime startDate,
        DateTime endDate)
    {
        DateTime iterator;
        DateTime limit;

        List<DateTime> monthsInInterval = new List<DateTime>();

        // Argument order does not matter; the earlier date always becomes the start.
        if (endDate > startDate)
        {
            iterator = new DateTime(startDate.Year, startDate.Month, 1);
            limit = endDate;
        }
        else
        {
            iterator = new DateTime(endDate.Year, endDate.Month, 1);
            limit = startDate;
        }

        // Each month from the first of the earlier month through the month of the later date is
        // included, e.g. Jan 15 to Mar 2 gives Jan 1, Feb 1, Mar 1.
        while (iterator <= limit)
        {
            monthsInInterval.Add(new DateTime(iterator.Year, iterator.Month, 1));
            iterator = iterator.AddMonths(1);
        }

        return monthsInInterval;
    }

    public static DateRange GetEvdomadaPouPeriexeiTinImerominia(DateTime date)
    {
        DateTime dt = date.Date;

        // Weeks run Monday to Sunday; a Sunday steps back six days.
        while (dt.DayOfWeek != DayOfWeek.Monday)
            dt = dt.AddDays(-1);

        DateTime firstDateOfWeek = dt;
        DateTime lastDateOfWeek = dt.AddDays(6);

        return new DateRange(firstDateOfWeek, lastDateOfWeek);
    }

    public static (DateTime start, DateTime end) GetScholikiSeasonByEtos(int etos)
    {
        // The school year starting in etos runs from 1 September to 30 June of the next year.
        return (new DateTime(etos, 9, 1), new DateTime(etos + 1, 6, 30));
    }


    /// <summary>
    /// Converts a number of minutes to HHh and MMm
    /// If minutes are negative, it still returns HH:MM with a negative sign
    /// </summary>
    public static string MinutesToTimeFormat(int minutes, bool showLabels = false, bool uppercaseLabels = true,
        bool shortPrintLabels = false)
    {
        int remHours = 0;
        int remMinutes = 0;
        string result = "";
        // The sign is taken before Abs so -90 becomes "-01:30".
        string negative = minutes < 0 ? "-" : "";

        if (minutes != 0)
        {
            //Dealing with negative numbers
            minutes = Math.Abs(minutes);

            remHours = Convert.ToInt32(Math.Floor((decimal)minutes / 60));
            remMinutes = minutes % 60;
        }

        // Only pads to two digits; 125 hours prints as "125".
        string hourString = remHours <= 9 ? $"0{remHours}" : $"{remHours}";
        string minutesString = remMinutes <= 9 ? $"0{remMinutes}" : $"{remMinutes}";

        if (showLabels)
        {
            string hourLabel = remHours == 1 ? " Ώρα" : " Ώρες";
            string minutesLabel = remMinutes == 1 ? " Λεπτό" : " Λεπτά";

            if (uppercaseLabels)
            {
                hourLabel = hourLabel.RemoveDiactiticsToUpper();
                minutesLabel = minutesLabel.RemoveDiactiticsToUpper();
            }

            if (shortPrintLabels)
            {
                // Index 1 skips the leading space, leaving a single letter such as the first
                // letter of the hour label.
                hourLabel = hourLabel[1].ToString();
                minutesLabel = minutesLabel[1].ToString();
            }


            var sb = new StringBuilder();
            sb.Append(negative);

            if (remHours != 0)
                sb.Append($"{remHours}{hourLabel}");

            if (remMinutes != 0)
            {
                if (remHours != 0)
                    sb.Append(", ");

                sb.Append($"{remMinutes}{minutesLabel}");
            }

            result = sb.ToString();
        }
        else
            result = negative + hourString + ":" + minutesString;

        // With labels and zero minutes nothing is appended, so the fallback " - " is returned.
        if (!string.IsNullOrWhiteSpace(result))
            return result;

        return " - ";
    }
}
