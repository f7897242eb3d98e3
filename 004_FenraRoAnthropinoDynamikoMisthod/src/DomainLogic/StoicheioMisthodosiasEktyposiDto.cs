/*
 * A minimal record with an Id and one description text, marked with an entity type name attribute.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

[EntityType("StoicheioMisthodosiasEktyposi")]
public class StoicheioMisthodosiasEktyposiDto : EntityDto<int>
{
    public string Perigrafi { get; set; }
}
