/*
 * Validates and generates eleven-digit numbers with the Luhn check, reading digits from the right.
 * IsValid needs exactly eleven characters that parse as a long in range. GenerateRandom draws a
 * ten-digit body through LongRandom and appends the digit that brings the Luhn sum to a multiple
 * of ten.
 */
using System;

namespace FenraRo.Core.Utilities
{
    public static class AmkaHelper
    {
        public static Random random = new Random();

        public static bool IsValid(string amka)
        {
            if (amka == null || amka.Length != 11)
                return false;
            long result;
            return long.TryParse(amka, out result) && AmkaHelper.IsValid(result);
        }

        public static bool IsValid(long number)
        {
            if (number <= 0L || number >= 100000000000L)
                return false;
            int sum = 0;
            for (int index = 0; index < 11; ++index)
            {
                int digit = (int)(number % 10L);
                sum += index % 2 == 0 ? digit : (digit <= 4 ? 2 * digit : 2 * digit - 9);
                number /= 10L;
            }
            return sum % 10 == 0;
        }

        public static string GenerateRandom()
        {
            long bodyNumber = AmkaHelper.LongRandom(1L, 9999999999L, AmkaHelper.random);
            string bodyText = $"{bodyNumber:0000000000}";
            int luhnSum = 0;
            // Starting at 1 puts the body's last digit at an odd, doubled position, as it will be
            // once the check digit is appended. Example: body 1234567890 sums to 47, giving check
            // digit 3.
            for (int index = 1; index < 11; ++index)
            {
                int currentDigit = (int)(bodyNumber % 10L);
                luhnSum += index % 2 == 0 ? currentDigit : (currentDigit <= 4 ? 2 * currentDigit : 2 * currentDigit - 9);
                bodyNumber /= 10L;
            }
            int remainder = luhnSum % 10;
            int checkDigit = remainder == 0 ? 0 : 10 - remainder;
            return $"{bodyText}{checkDigit}";
        }

        private static long LongRandom(long min, long max, Random rand)
        {
            byte[] buf = new byte[8];
            rand.NextBytes(buf);
            // Gives min through max - 1, since Abs of the remainder stays below max - min.
            return Math.Abs(BitConverter.ToInt64(buf, 0) % (max - min)) + min;
        }
    }
}
