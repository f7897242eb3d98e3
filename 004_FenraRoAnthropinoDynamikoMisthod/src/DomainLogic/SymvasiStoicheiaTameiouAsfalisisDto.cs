/*
 * Record tagged SymvasiStoicheiaTameiouAsfalisis holding, for one SymvasiId over a date range, the
 * ParartimaEpixirisis, Tekmartou values, StatheraEnsima, ika code strings and an optional
 * ApdProtypoId.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

[EntityType("SymvasiStoicheiaTameiouAsfalisis")]
public class SymvasiStoicheiaTameiouAsfalisisDto : EntityDto<int>
{
    public DateTime ImerominiaApo { get; set; }
    public DateTime? ImerominiaEos { get; set; }
    /// <summary>
    /// Defaults to the string "0" rather than null or empty.
    /// </summary>
    public string? ParartimaEpixirisis { get; set; } = "0";
    public bool XrisiTekmartou { get; set; }
    public decimal TekmartoImeromisthio { get; set; }
    public int KlasiTekmartou { get; set; }
    public int? StatheraEnsima { get; set; }
    /// <summary>
    /// Defaults to true, while XrisiTekmartou starts false.
    /// </summary>
    public bool OlesOiErgasimes { get; set; } = true;

    public int SymvasiId { get; set; }
    /// <summary>
    /// Has no initializer, so it starts null despite its non-nullable declaration.
    /// </summary>
    public string IkaKadKodikos { get; set; }
    public string? IkaEidikotitaKodikos { get; set; }
    public string? IkaSynoloApodochonEidikotitaKodikos { get; set; }
    public string? IkaDoraEidikotitaKodikos { get; set; }
    public string? IkaEidikiPeriptosiKodikos { get; set; }
    public int? ApdProtypoId { get; set; }
}
