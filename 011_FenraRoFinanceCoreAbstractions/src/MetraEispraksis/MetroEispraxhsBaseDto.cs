/*
 * Item shapes. The base holds the item's ids plus descriptive text for its Eidos, its Ofeilethis
 * (Eponymia, AFM) and its Katastasi. MetroEispraxhsDto adds a nullable remaining total and the
 * long ids of linked entries.
 */
namespace FenraRo.Finance.Core.Abstractions.MetraEispraksis;
public class MetroEispraxhsBaseDto
{
    public int Id { get; set; }
    public int? EidosId { get; set; }
    public string EidosPerigrafi { get; set; }
    public long OfeilethsId { get; set; }
    public string OfeilethsEponymia { get; set; }
    public string OfeilethsAFM { get; set; }
    public int KatastasiId { get; set; }
    public string KatastasiAitiologia { get; set; }
    public string Aitiologia { get; set; }
    public DateTime? HmerominiaEnarxis { get; set; }
    public DateTime? HmerominiaLixis { get; set; }
}

public class MetroEispraxhsDto : MetroEispraxhsBaseDto
{
    public decimal? SynolikoYpoloipo { get; set; }

    /// <summary>
    /// Initialised to an empty list, so a new instance never starts with a null collection.
    /// </summary>
    public List<long> XrimatikosKatalogosEggrafesIds { get; set; } = new List<long>();
}
