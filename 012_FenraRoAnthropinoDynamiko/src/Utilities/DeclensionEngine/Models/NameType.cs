/*
 * Two name kinds for the declension engine, numbered from 1, so 0 names neither.
 */
namespace FenraRo.AnthropinoDynamiko.Utilities.DeclensionEngine.Models;

public enum NameType
{
    Onoma = 1,
    Eponimo = 2,
}
