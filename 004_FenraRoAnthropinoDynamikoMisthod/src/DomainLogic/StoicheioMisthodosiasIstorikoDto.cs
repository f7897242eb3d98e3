/*
 * Holds one dated entry, from ImerominiaApo to ImerominiaEos, of amount, percentage and flag
 * settings, with optional links to a template, an EidosSymvasisStoicheioMisthodosias row and a
 * TyposYpologismou. The derived class adds flattened template and group fields. It also reports
 * whether the entry carries the EidosSymvasisStoicheioMisthodosias link.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

[EntityType("StoicheioMisthodosiasIstoriko")]
public class StoicheioMisthodosiasIstorikoDto : EntityDto<int>
{
    
    public string KodikosTaldevel { get; set; }
    
    /// <summary>
    /// Defaults to the local date and time at construction, while the end date starts null, so a
    /// new entry has no end.
    /// </summary>
    public DateTime ImerominiaApo { get; set; } = DateTime.Now;

    public DateTime? ImerominiaEos { get; set; } = null;

    public decimal Pososto { get; set; }

    public decimal Poso { get; set; }

    /// <summary>
    /// Nullable, unlike Poso and Pososto, so it can be left unset.
    /// </summary>
    public decimal? PosoGiaYpologismo { get; set; }

    public bool MeiosiPosouMeApousia { get; set; } = false;

    public bool AnalogiaSeMeiomenoOrario { get; set; } = false;

    public bool EpitrepetaiPosoAnaErgazomeno { get; set; }
    public bool EpitrepetaiPosostoAnaErgazomeno { get; set; }
    public bool SymmetecheiStoDoroPascha { get; set; }
    public bool SymmetecheiStoDoroChristougennon { get; set; }
    public bool SymmetecheiStoEpidomaAdeias { get; set; }
    public bool SymmetecheiStonYpologismoForou { get; set; } = false;
    public bool SymmetecheiStonYpologismoApergias { get; set; } = false;
    public ApdEidikiKatigoria? ApdEidikiKatigoria { get; set; } = null;
    public string? ForeasEAP { get; set; }
    public bool EksaireitaiApoTousTypousYpologismou { get; set; } = false;
    public int? KodikosEAPTyposApodoxon { get; set; }
    public string? PerigrafiEktyposis { get; set; }
    public int? PerigrafiEktyposisId { get; set; }
    public string? StoicheioMisthodosiasEktyposiPerigrafi { get; set; }
    public int? StoicheioMisthodosiasProtypoId { get; set; }
    public int? EidosSymvasisStoicheioMisthodosiasId { get; set; }
    public int? TyposYpologismouId { get; set; }
    public string? TyposYpologismouOnoma { get; set; }
    public string? TyposYpologismouPerigrafi { get; set; }
    public TyposYpologismouDetailDto? TyposYpologismou { get; set; }
}

/// <summary>
/// Puts flattened template and group fields beside the inherited entry fields, so one object
/// carries both.
/// </summary>
public class StoicheioMisthodosiasActiveIstorikoDto : StoicheioMisthodosiasIstorikoDto
{
    public int StoicheioMisthodosiasProtypoKodikosTaldevel { get; set; }
    public string StoicheioMisthodosiasProtypoAAEmfanisis { get; set; }
    public string? StoicheioMisthodosiasProtypoSyntomografia { get; set; }
    public string StoicheioMisthodosiasProtypoOnoma { get; set; }
    public string? StoicheioMisthodosiasProtypoSchetikaStoicheia { get; set; }
    public string? StoicheioMisthodosiasIkaPaketoKalypsisKodikos { get; set; }
    public bool StoicheioMisthodosiasProtypoDenPaeiApd { get; set; } = false;
    public int OmadaId { get; set; }
    public TyposOmadasStoicheiouMisthodosias TyposOmadas { get; set; }
    public bool OmadaTaStoicheiaPrepeiNaStalounApd { get; set; } = false;

    /// <summary>
    /// True whenever the link id is set, whatever its value, so an id of 0 also counts.
    /// </summary>
    public bool IsFromSymvasi => EidosSymvasisStoicheioMisthodosiasId != null;
}
