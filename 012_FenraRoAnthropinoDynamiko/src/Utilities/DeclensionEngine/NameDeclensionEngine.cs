using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities.DeclensionEngine.Models;

namespace FenraRo.AnthropinoDynamiko.Utilities.DeclensionEngine;

/// <summary>
/// Declines Greek first names and surnames by their ending: masculine -ος/-ας/-ης/-ής/-ές/-ούς
/// and feminine -α/-η first names change; feminine surnames and other endings stay as they are.
/// Works on accented and capital-letter names alike and keeps the case of the name.
/// </summary>
public static class NameDeclensionEngine
{
    // ending of the nominative, genitive, accusative
    private static readonly (string Nom, string Gen, string Acc)[] _arsenikes =
    {
        ("ος", "ου", "ο"), ("ός", "ού", "ό"),
        ("ας", "α", "α"), ("άς", "ά", "ά"),
        ("ης", "η", "η"), ("ής", "ή", "ή"),
        ("ες", "ε", "ε"), ("ές", "έ", "έ"),
        ("ούς", "ού", "ού"),
    };

    private static readonly (string Nom, string Gen, string Acc)[] _thilykes =
    {
        ("α", "ας", "α"), ("ά", "άς", "ά"),
        ("η", "ης", "η"), ("ή", "ής", "ή"),
    };

    public static NameDeclension GetDeclension(string name, Fylo fylo, NameType nameType)
    {
        var result = new NameDeclension { Nominative = name, Genitive = name, Accusative = name };
        if (string.IsNullOrWhiteSpace(name))
            return result;

        // Compound names (e.g. "Γεώργιος-Αλέξανδρος") decline word by word.
        var parts = name.Split(' ', '-');
        var separators = name.Where(c => c == ' ' || c == '-').ToArray();
        var genitive = new List<string>();
        var accusative = new List<string>();
        foreach (var part in parts)
        {
            var (gen, acc) = _decline(part, fylo, nameType);
            genitive.Add(gen);
            accusative.Add(acc);
        }

        result.Genitive = _join(genitive, separators);
        result.Accusative = _join(accusative, separators);
        return result;
    }

    private static (string Gen, string Acc) _decline(string word, Fylo fylo, NameType nameType)
    {
        var endings = new List<(string Nom, string Gen, string Acc)>();
        if (fylo != Fylo.Thily)
            endings.AddRange(_arsenikes);
        // Feminine surnames are not declined; feminine first names are.
        if (fylo != Fylo.Arsen && nameType == NameType.Onoma)
            endings.AddRange(_thilykes);

        var lower = word.ToLowerInvariant();
        // A capital Σ lowers to σ; at the end of a word it is the final ς.
        if (lower.EndsWith('σ'))
            lower = lower[..^1] + "ς";
        foreach (var e in endings.OrderByDescending(e => e.Nom.Length))
        {
            if (lower.Length <= e.Nom.Length || !lower.EndsWith(e.Nom))
                continue;

            var stem = word.Substring(0, word.Length - e.Nom.Length);
            var upper = char.IsUpper(word[^1]);
            return (stem + _case(e.Gen, upper), stem + _case(e.Acc, upper));
        }

        return (word, word);
    }

    // Capital Greek letters carry no accent, so an accented ending becomes unaccented in capitals.
    private static string _case(string ending, bool upper) =>
        upper ? ending.RemoveDiactiticsToUpper() : ending;

    private static string _join(List<string> words, char[] separators)
    {
        var result = words[0];
        for (var i = 1; i < words.Count; i++)
            result += separators[i - 1] + words[i];
        return result;
    }
}
