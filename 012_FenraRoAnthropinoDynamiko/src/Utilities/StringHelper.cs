using System.Globalization;
using System.Text;

namespace FenraRo.AnthropinoDynamiko.Utilities;

public static class StringHelper
{
    /// <summary>
    /// Drops the accents (e.g. Greek tonos) and returns the text in upper case, e.g. "Ώρες" gives "ΩΡΕΣ".
    /// </summary>
    public static string RemoveDiactiticsToUpper(this string text)
    {
        if (text == null) return null;

        var sb = new StringBuilder();
        foreach (var c in text.Normalize(NormalizationForm.FormD))
        {
            if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                sb.Append(c);
        }

        return sb.ToString().Normalize(NormalizationForm.FormC).ToUpperInvariant();
    }
}
