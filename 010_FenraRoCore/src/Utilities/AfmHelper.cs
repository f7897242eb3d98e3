/*
 * Checks and generates nine-digit numbers whose last digit is a weighted check digit. The string
 * IsValid trims and screens the text and handles the all-zero case, then defers to the int
 * IsValid. GenerateRandom builds an eight-digit body and appends the digit the int check accepts.
 * SkipAfmValidation returns true only for non-blank text whose first two characters are neither EL
 * nor parse as an int.
 */
using System;

namespace FenraRo.Core.Utilities;

public static class AfmHelper
{
    public static Random random = new Random();
    public static bool IsValid(string afm, bool allowZeroVat = false)
    {
        string trimmedAfm = !string.IsNullOrWhiteSpace(afm) ? afm.Trim() : string.Empty;
        if (string.IsNullOrWhiteSpace(trimmedAfm))
            return false;
        if (trimmedAfm.Length != 9)
            return false;
        int number;
        if (!int.TryParse(trimmedAfm, out number))
            return false;
        if (trimmedAfm.Equals("000000000"))
            return allowZeroVat;
        return AfmHelper.IsValid(number);
    }

    public static bool IsValid(int number)
    {
        // This rejects zero; the string overload handles "000000000" itself according to allowZeroVat.
        if (number <= 0 || number >= 1000000000)
            return false;
        // Example: 123456783 has check digit 3; digits 8, 7, ..., 1 times weights 2, 4, ..., 256
        // sum to 1004, and 1004 % 11 % 10 is 3, so it is valid.
        int checkDigit = number % 10;
        int weightedSum = 0;
        for (int index = 0; index < 8; ++index)
        {
            number /= 10;
            weightedSum += number % 10 * (2 << index);
        }
        return weightedSum % 11 % 10 == checkDigit;
    }

    public static string GenerateRandom()
    {
        // Body 12345678 yields 123456783, matching the IsValid example.
        int number = AfmHelper.random.Next(1, 99999999);
        string bodyText = $"{number:00000000}";
        int weightedSum = 0;
        for (int index = 0; index < 8; ++index)
        {
            weightedSum += number % 10 * (2 << index);
            number /= 10;
        }
        int checkDigit = weightedSum % 11 % 10;
        return bodyText + checkDigit.ToString();
    }

    public static bool SkipAfmValidation(string afm)
    {
        bool skip = false;
        if (!string.IsNullOrWhiteSpace(afm))
        {
            string prefix = afm.Length >= 2 ? afm.Substring(0, 2) : afm;
            int result;
            if (!(prefix == "EL") && !int.TryParse(prefix, out result))
                skip = true;
        }
        return skip;
    }
}
