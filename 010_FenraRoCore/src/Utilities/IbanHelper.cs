/*
 * Checks an IBAN-style string by the mod-97 rule: the first four characters move to the end,
 * uppercase letters become 10 to 35, and the resulting number must leave remainder 1 when divided
 * by 97.
 */
namespace FenraRo.Core.Utilities;

public static class IbanHelper
{
    public static bool IsValid(string text)
    {
        // An empty string passes here but leaves remainder 0 and fails.
        if (text == null || (text.Length > 0 && text.Length < 4))
            return false;
        int length = text.Length;
        char[] charArray = new char[length];
        for (int index = 0; index < length; ++index)
        {
            if (index < 4)
                charArray[length - 4 + index] = text[index];
            else
                charArray[index - 4] = text[index];
        }
        ulong num1 = 0;
        for (int index = 0; index < length; ++index)
        {
            if (char.IsLetter(charArray[index]))
            {
                if (charArray[index] < 'A' || charArray[index] > 'Z')
                    return false;
                num1 *= 100UL;
                num1 += (uint)(charArray[index] - 55);
            }
            else
            {
                double numericValue = char.GetNumericValue(charArray[index]);
                if (numericValue < 0.0)
                    return false;
                num1 *= 10UL;
                num1 += (uint)numericValue;
            }
            // Reducing once past 10^17 keeps the next multiply by 100 within ulong.
            if (num1 >= 100000000000000000UL)
                num1 %= 97UL;
        }
        return num1 % 97UL == 1UL;
    }
}
