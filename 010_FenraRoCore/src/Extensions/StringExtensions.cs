using System.Text;

namespace FenraRo.Core.Extensions;

public static class StringExtensions
{
    private const string Greek = "ΑΆΒΓΔΕΈΖΗΉΙΊΪΚΛΜΝΞΟΌΠΡΣΤΥΎΫΦΧΨΩΏαάβγδεέζηήιίϊΐκλμνξοόπρσςτυύϋΰφχψωώ";
    private static readonly string[] Latin =
    {
        "A", "A", "V", "G", "D", "E", "E", "Z", "I", "I", "I", "I", "I", "K", "L", "M", "N", "X", "O", "O", "P", "R",
        "S", "T", "Y", "Y", "Y", "F", "CH", "PS", "O", "O",
        "a", "a", "v", "g", "d", "e", "e", "z", "i", "i", "i", "i", "i", "i", "k", "l", "m", "n", "x", "o", "o", "p",
        "r", "s", "s", "t", "y", "y", "y", "y", "f", "ch", "ps", "o", "o"
    };

    /// <summary>
    /// Writes each Greek letter with its Latin counterpart (e.g. "Άδεια" gives "Adeia"); other
    /// characters stay as they are.
    /// </summary>
    public static string ConvertGreekToLatin(this string text)
    {
        if (string.IsNullOrEmpty(text))
            return text;

        var sb = new StringBuilder(text.Length);
        foreach (var c in text)
        {
            var i = Greek.IndexOf(c);
            sb.Append(i < 0 ? c.ToString() : Latin[i]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// True for a null or empty string, as string.IsNullOrEmpty.
    /// </summary>
    public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);
}
