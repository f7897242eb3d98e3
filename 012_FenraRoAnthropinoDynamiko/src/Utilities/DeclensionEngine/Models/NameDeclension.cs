namespace FenraRo.AnthropinoDynamiko.Utilities.DeclensionEngine.Models;

/// <summary>
/// A name in the nominative with its genitive and accusative.
/// </summary>
public class NameDeclension
{
    public string Nominative { get; set; }
    public string Genitive { get; set; }
    public string Accusative { get; set; }
}
