using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

/// <summary>
/// nameof keeps the attribute argument in step with any rename of StoicheioMisthodosiasEktyposi.
/// </summary>
[EntityType(nameof(StoicheioMisthodosiasEktyposi))]
public class StoicheioMisthodosiasEktyposiDto : EntityDto<int>
{
    public string Perigrafi { get; set; }
}
