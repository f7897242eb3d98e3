/*
 * Record tagged SymvasiParametroiYpologismouMisthodosias that applies from ImerominiaApo to an
 * optional ImerominiaEos. It holds minute counts for each weekday and two optional Metaptosi
 * minute values. It links by id to a Symvasi, an EidosSymvasis, an Ergazomenos, a calculation
 * group, a template and two Katigoria entries, each with a description. It also carries two
 * Provlepsi flags and optional reduction and advance amounts.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

[EntityType("SymvasiParametroiYpologismouMisthodosias")]
public class SymvasiParametroiYpologismouMisthodosiasDto : EntityDto<int>
{
    public DateTime ImerominiaApo { get; set; }
    /// <summary>
    /// Nullable, so a record may have no end date.
    /// </summary>
    public DateTime? ImerominiaEos { get; set; }
    public ProelefsiVasikouMisthou? ProelefsiVasikouMisthou { get; set; }
    public bool AnalisiOronErgasiasStiMisthodosia { get; set; }
    /// <summary>
    /// The seven weekday counts are non-nullable and default to 0 when unset; an 8-hour
    /// Monday-to-Friday pattern is 480 on those five days and 0 for Savvato and Kyriaki.
    /// </summary>
    public int LeptaErgasiasDeftera { get; set; }
    public int LeptaErgasiasTriti { get; set; }
    public int LeptaErgasiasTetarti { get; set; }
    public int LeptaErgasiasPempti { get; set; }
    public int LeptaErgasiasParaskevi { get; set; }
    public int LeptaErgasiasSavvato { get; set; }
    public int LeptaErgasiasKyriaki { get; set; }
    public int? LeptaErgasiasAnaImeraMetaptosi { get; set; }
    public int? LeptaErgasiasAnaMinaMetaptosi { get; set; }
    public int SymvasiId { get; set; }
    public int EidosSymvasisId { get; set; }
    public int ErgazomenosId { get; set; }
    public string EidosSimvasisPerigrafi { get; set; } = null!;
    public int OmadaYpologismouMisthodosiasId { get; set; }
    public int? ProtypoMisthodosiasId { get; set; }
    /// <summary>
    /// Declared nullable but initialized with null!, so it starts null like the other descriptions.
    /// </summary>
    public string? OmadaYpologismouMisthodosiasPerigrafi { get; set; } = null!;
    public string? ProtypoMisthodosiasPerigrafi { get; set; }
    public int? KatigoriaAsfalistikonEisforonEpikourikisId { get; set; }
    /// <summary>
    /// These description strings are non-nullable yet start null, even when the matching id is set,
    /// until something fills them.
    /// </summary>
    public string KatigoriaAsfalistikonEisforonEpikourikisPerigrafi { get; set; } = null!;
    public int? KatigoriaAsfalistikonEisforonPronoiasId { get; set; }
    public string KatigoriaAsfalistikonEisforonPronoiasPerigrafi { get; set; } = null!;
    public bool ProvlepsiForouMonoApoTinEnarksiTisSymvasis { get; set; }
    public bool ProvlepsiForouMonoEosTinEnarksiTisSymvasis { get; set; }   
    public EidikiPeriptosiMeiosisMisthou? EidikiPeriptosiMeiosisMisthou { get; set; }
    public decimal? PosostoMeiosisApodoxwn { get; set; }
    public decimal? PosoMiniaiasProkatavolis { get; set; }
}
