/*
 * String extension that shortens text to a given length and marks the cut.
 */
namespace FenraRo.Finance.Core.Abstractions.StringUtils;

public static class StringUtils
{
    public static string TrimLektiko(this string lektiko, int trimAtLength)
    {
        // A string exactly trimAtLength long is still cut and suffixed: "abcde" with 5 becomes
        // "abcde...".
        if (lektiko.Length < trimAtLength)
        {
            return lektiko;
        }
        return lektiko.Substring(0, trimAtLength) + "...";
    }
}
