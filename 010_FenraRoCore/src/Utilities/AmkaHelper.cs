using System;

namespace FenraRo.Core.Utilities
{
    public static class AmkaHelper
    {
        public static Random random = new Random();

        /// <summary>
        /// Requires exactly eleven characters that parse as a long and pass the Luhn check.
        /// </summary>
        public static bool IsValid(string amka)
        {
            if (amka == null || amka.Length != 11)
                return false;
            long result;
            return long.TryParse(amka, out result) && AmkaHelper.IsValid(result);
        }

        /// <summary>
        /// Luhn check: every second digit from the right is doubled, and 9 is taken off when the
        /// result is over 9. The total must be a multiple of 10.
        /// </summary>
        public static bool IsValid(long number)
        {
            if (number <= 0L || number >= 100000000000L)
                return false;
            int num = 0;
            for (int index = 0; index < 11; ++index)
            {
                int val = (int)(number % 10L);
                num += index % 2 == 0 ? val : (val <= 4 ? 2 * val : 2 * val - 9);
                number /= 10L;
            }
            return num % 10 == 0;
        }

        public static string GenerateRandom()
        {
            long num1 = AmkaHelper.LongRandom(1L, 9999999999L, AmkaHelper.random);
            string str = $"{num1:0000000000}";
            int num2 = 0;
            // Starts the index at 1 because the check digit is not there yet, so the body's last
            // digit is the one doubled.
            for (int index = 1; index < 11; ++index)
            {
                int num3 = (int)(num1 % 10L);
                num2 += index % 2 == 0 ? num3 : (num3 <= 4 ? 2 * num3 : 2 * num3 - 9);
                num1 /= 10L;
            }
            int num4 = num2 % 10;
            // Picks the digit that brings the Luhn total to a multiple of 10. For example, a sum
            // of 37 gives 3.
            int num5 = num4 == 0 ? 0 : 10 - num4;
            return $"{str}{num5}";
        }

        private static long LongRandom(long min, long max, Random rand)
        {
            byte[] buf = new byte[8];
            rand.NextBytes(buf);
            // Gives a value in the range min up to max - 1. Math.Abs keeps a negative remainder
            // from falling below min.
            return Math.Abs(BitConverter.ToInt64(buf, 0) % (max - min)) + min;
        }
    }
}
