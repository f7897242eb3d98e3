/*
 * Memberless; ThesiDto holds it as TyposThesis?, so there null means unset.
 */
namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

public enum TyposThesis
{
}
