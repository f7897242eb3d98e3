/*
 * Holds a list row with the same codes, texts and flags as the detail shape, but without history
 * or Odigies. Equality and the hash use only Id, so in sets, dictionaries and Distinct two rows
 * with the same Id count as one even if their other fields differ.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class EidosMisthodosiasListDto : EntityDto<int>
{
    public int? KodikosTaldevel { get; set; }
    [MaxLength(2)] public string KodikosEmfanisis { get; set; }
    [MaxLength(50)] public string Perigrafi { get; set; }
    [MaxLength(1000)] public string Sxolia { get; set; }
    public bool EpitrepetePliromiAnadromikon { get; set; }
    public bool EpitrepeteYpologismosAnadromikon { get; set; }
    public bool EinaiAnadromiko { get; set; }
    public int? ErgodotisId { get; set; }
    public ParousiologioEidosDedomenon? DedomenaParousiologiouPouMporeiNaXrisimopoiisei { get; set; }

    public string CombinedAA => $"{KodikosTaldevel} ({KodikosEmfanisis})";

    /// <summary>
    /// Two rows with equal Id values compare equal even when every other field differs. Null or an
    /// object of another type gives false.
    /// </summary>
    public override bool Equals(object obj)
    {
        // Equality is by Id only, matching the hash.
        return obj is EidosMisthodosiasListDto && Id == ((EidosMisthodosiasListDto)obj).Id;
    }

    public override int GetHashCode()
    {
        // The hash is built from the Id, the same field used for equality.
        return Id.GetHashCode();
    }
}
