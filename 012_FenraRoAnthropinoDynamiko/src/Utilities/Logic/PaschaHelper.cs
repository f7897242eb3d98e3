/*
 * Computes the Orthodox Easter date for a year as a Gregorian date, returning null outside
 * 1900–2100.
 */
namespace FenraRo.AnthropinoDynamiko.Utilities.Logic
{
    public static class PaschaHelper
    {
        public static DateTime? GetImerominiaPascha(int etos)
        {
            if (etos >= 1900 && etos <= 2100)
            {
                var a = etos % 4;
                var b = etos % 7;
                var c = etos % 19;
                var d = (19 * c + 15) % 30;
                var e = (2 * a + 4 * b - d + 34) % 7;
                var month = (int)Math.Floor((decimal)(d + e + 114) / 31);
                var day = ((d + e + 114) % 31) + 1;
                var date = new DateTime(etos, month, day);
                // The Julian-to-Gregorian gap is 13 days, or 14 in 2100; for 2024, d=25 and e=6
                // give Julian April 22, so May 5.
                return date.AddDays(13 + (etos == 2100 ? 1 : 0));
            }

            return null;
        }
    }
}
