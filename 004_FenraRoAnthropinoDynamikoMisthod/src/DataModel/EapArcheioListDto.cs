/*
 * List row for EapArcheio files. Each enum value is paired with its description string, alongside
 * the period, references, sums and employee count. The payable amount and the lock state are
 * computed from other properties, not stored.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

public class EapArcheioListDto : EntityDto<int>
{
    public EapParaliptisArcheiou EapParaliptisArcheiou { get; set; }
    public string EapParaliptisArcheiouDescription { get; set; }
    public EapTroposProploromis? EapTroposProploromis { get; set; }
    public string EapTroposProploromisDescription { get; set; }
    public string Perigrafi { get; set; }
    public bool KatastasiGiaDimousMeKAE99999 { get; set; }
    public bool SympsifismosPliroteou { get; set; }
    public int MinasEap { get; set; }
    public int EtosEap { get; set; }
    public DateTime? ImerominiaExoflisis { get; set; }
    public string ArithmosYpovolis { get; set; }
    public string ArithmosIlektronikisPliromisEps { get; set; }
    public string EnarithmosErgouPDE { get; set; }
    public decimal ProkatavolesArcheiou { get; set; }
    public decimal ApodoxesArcheiou { get; set; }
    public decimal KratiseisArcheiou { get; set; }
    /// <summary>
    /// Computed as ApodoxesArcheiou minus KratiseisArcheiou, so 1000 − 250 = 750.
    /// ProkatavolesArcheiou is not subtracted.
    /// </summary>
    public decimal PliroteoArcheiou => ApodoxesArcheiou - KratiseisArcheiou;
    public int EapPeriodosPliromisId { get; set; }
    public string EapPeriodosPliromis { get; set; }
    public string EapPeriodosPliromisKodikos { get; set; }
    public int PlithosErgazomenon { get; set; }

    /// <summary>
    /// Locked when ArithmosYpovolis is non-blank or ImerominiaExoflisis is set; either one alone is
    /// enough.
    /// </summary>
    public bool IsArcheioKleidomeno => !string.IsNullOrWhiteSpace(ArithmosYpovolis) || ImerominiaExoflisis != null  ;
}
