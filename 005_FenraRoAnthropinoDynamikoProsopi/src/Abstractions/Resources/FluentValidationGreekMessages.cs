using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Resources;

/// <summary>
/// Greek texts of the validation messages the forms show, keyed by the validator they come from.
/// </summary>
public static class FluentValidationGreekMessages
{
    public static readonly Dictionary<string, string> Translations = new()
    {
        ["NotEmptyValidator"] = "Το πεδίο '{PropertyName}' είναι υποχρεωτικό.",
        ["NotNullValidator"] = "Το πεδίο '{PropertyName}' είναι υποχρεωτικό.",
        ["GreaterThanValidator"] = "Το πεδίο '{PropertyName}' πρέπει να είναι μεγαλύτερο από {ComparisonValue}.",
        ["EqualValidator"] = "Το πεδίο '{PropertyName}' πρέπει να είναι ίσο με '{ComparisonValue}'.",
        ["PredicateValidator"] = "Το πεδίο '{PropertyName}' δεν είναι έγκυρο.",
        ["RegularExpressionValidator"] = "Το πεδίο '{PropertyName}' δεν έχει τη σωστή μορφή.",
    };
}
