/*
 * Editable view of one EapArcheio: how bank accounts and the recipient are chosen, optional
 * prepayment settings, the period, submission and payment references, totals and related
 * calculations. The lock state is not stored; it is derived from two other fields.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

public class EapArcheioDto : EntityDto<int>
{
    public EapTroposEpilogisTrapezikonLogarismon TroposEpilogisTrapezikonLogarismon { get; set; }
    /// <summary>
    /// Defaults to Eap, so a new instance has a recipient even when the caller sets none.
    /// </summary>
    public EapParaliptisArcheiou EapParaliptisArcheiou { get; set; } = EapParaliptisArcheiou.Eap;

    public EapTroposProploromis? EapTroposProploromis { get; set; }
    public decimal? StatheroPosoPropliromis { get; set; }
    public decimal? PosostoPliroteouPropliromis { get; set; }
    public string Perigrafi { get; set; }
    public int MinasEap { get; set; }
    public int EtosEap { get; set; }
    public DateTime? ImerominiaExoflisis { get; set; }

    /// <summary>
    /// True once ArithmosYpovolis has any non-whitespace text or ImerominiaExoflisis is set. For
    /// example, "  " with no date gives false. It has no setter, so callers cannot assign it.
    /// </summary>
    public bool IsArcheioKleidomeno => !string.IsNullOrWhiteSpace(ArithmosYpovolis)
                                       || ImerominiaExoflisis != null;

    public bool KatastasiGiaDimousMeKAE99999 { get; set; }
    public bool SympsifismosPliroteou { get; set; }
    public string ArithmosYpovolis { get; set; }
    public string ArithmosIlektronikisPliromisEps { get; set; }
    public string EnarithmosErgouPDE { get; set; }
    public decimal ApodoxesArcheiou { get; set; }
    public decimal PliroteoArcheiou { get; set; }
    public int? EapPeriodosPliromisId { get; set; }
    public int ErgodotisId { get; set; }
    public int? ErgodotisTrapezikosLogariasmosId { get; set; }

    public List<YpologismosMisthodosiasListDto> SxetikoiYpologismoiMisthodosias { get; set; }
}
