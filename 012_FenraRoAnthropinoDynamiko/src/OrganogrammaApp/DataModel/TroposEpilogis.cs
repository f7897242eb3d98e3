/*
 * Declares no members, so every value, 0 included, has no name.
 */
namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

public enum TroposEpilogis
{
}
