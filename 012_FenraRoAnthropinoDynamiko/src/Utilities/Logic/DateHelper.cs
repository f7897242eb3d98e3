namespace FenraRo.AnthropinoDynamiko.Utilities.Logic
{
    public static class DateHelper
    {
        /// <summary>
        /// The date alone as "dd/MM/yyyy", e.g. 05/03/2024.
        /// </summary>
        public static string ToDateString(this DateTime date)
        {
            return date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True when the two periods share time. A null end leaves a period open. With
        /// touchingOverlaps a period ending exactly when the other starts counts as overlapping;
        /// without it ends are exclusive.
        /// </summary>
        public static bool DoPeriodsOverlap(DateTime oneStart, DateTime? oneEnd, DateTime otherStart, DateTime? otherEnd, bool touchingOverlaps)
        {
            var oneEndValue = oneEnd ?? DateTime.MaxValue;
            var otherEndValue = otherEnd ?? DateTime.MaxValue;

            return touchingOverlaps
                ? oneStart <= otherEndValue && otherStart <= oneEndValue
                : oneStart < otherEndValue && otherStart < oneEndValue;
        }
    }
}
