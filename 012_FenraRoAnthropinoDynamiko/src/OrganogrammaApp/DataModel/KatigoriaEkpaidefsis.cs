/*
 * Memberless enum: a value cast from any integer is allowed but has no name.
 */
namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

public enum KatigoriaEkpaidefsis
{
}
