using System;

namespace FenraRo.Core.Utilities;

public static class AfmHelper
{
    public static Random random = new Random();
    /// <summary>
    /// Trims the input and requires exactly nine digits. All zeros is accepted only when
    /// allowZeroVat is true, and the check digit must then hold.
    /// </summary>
    public static bool IsValid(string afm, bool allowZeroVat = false)
    {
        string afm1 = !string.IsNullOrWhiteSpace(afm) ? afm.Trim() : string.Empty;
        if (string.IsNullOrWhiteSpace(afm1))
            return false;
        if (afm1.Length != 9)
            return false;
        int number;
        if (!int.TryParse(afm1, out number))
            return false;
        if (afm1.Equals("000000000"))
            return allowZeroVat;
        return AfmHelper.IsValid(number);
    }

    /// <summary>
    /// The last digit is the check digit. Each earlier digit is weighted by a power of two, from 2
    /// for the nearest up to 256, and the sum mod 11 mod 10 must equal it.
    /// </summary>
    public static bool IsValid(int number)
    {
        // This rejects zero; the string overload handles "000000000" itself according to allowZeroVat.
        if (number <= 0 || number >= 1000000000)
            return false;
        int num = number % 10;
        int val = 0;
        for (int index = 0; index < 8; ++index)
        {
            number /= 10;
            val += number % 10 * (2 << index);
        }
        return val % 11 % 10 == num;
    }

    public static string GenerateRandom()
    {
        // Picks eight body digits, zero-padded, and appends the check digit worked out the same
        // way IsValid does.
        int number = AfmHelper.random.Next(1, 99999999);
        string str = $"{number:00000000}";
        int num1 = 0;
        for (int index = 0; index < 8; ++index)
        {
            num1 += number % 10 * (2 << index);
            number /= 10;
        }
        int num2 = num1 % 11 % 10;
        return str + num2.ToString();
    }

    /// <summary>
    /// Returns true for a non-empty value whose first two characters are neither "EL" nor a number,
    /// which looks like a foreign tax id.
    /// </summary>
    public static bool SkipAfmValidation(string afm)
    {
        bool flag = false;
        if (!string.IsNullOrWhiteSpace(afm))
        {
            string str = afm.Length >= 2 ? afm.Substring(0, 2) : afm;
            int result;
            if (!(str == "EL") && !int.TryParse(str, out result))
                flag = true;
        }
        return flag;
    }
}
