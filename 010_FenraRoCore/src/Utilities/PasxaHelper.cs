/*
 * Computes a date from the year's remainders by 4, 7 and 19, then adds 13 days, or 14 for 2100;
 * years outside 1900 to 2100 give null.
 */
using System;

namespace FenraRo.Core.Utilities;

public static class PasxaHelper
{
    public static DateTime? GetImerominiaPascha(int etos)
    {
        DateTime? imerominiaPascha = new DateTime?();
        if (etos >= 1900 && etos <= 2100)
        {
            int number1 = etos % 4;
            int number2 = etos % 7;
            int num1 = etos % 19;
            int num2 = (19 * num1 + 15) % 30;
            int number3 = (2 * number1 + 4 * number2 - num2 + 34) % 7;
            // The sum lies between 114 and 149, so the month is always 3 or 4.
            int minas = (int)Math.Floor((num2 + number3 + 114) / 31.0);
            int imera = (num2 + number3 + 114) % 31 + 1;
            DateTime dateTime = new DateTime(etos, minas, imera);
            int num5 = 13;
            imerominiaPascha = dateTime.AddDays(num5 + (etos == 2100 ? 1 : 0));
        }
        return imerominiaPascha;
    }
}
