/*
 * Shared fields for an int-keyed entity type. EidosSymvasisDto and EidosSymvasisListDto inherit
 * them unchanged, and SymvasiDto repeats several of them under an EidosSymvasis prefix.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.EidosSymvasis)]
public class EidosSymvasisBaseDto : EntityDto<int>
{
  public string Perigrafi { get; set; }
  public SchesiErgasias SchesiErgasias { get; set; }
  public int ImeresErgasias { get; set; }
  public string PerigrafiStoErgani { get; set; }
  /// <summary>
  /// The Is...Required flags are plain booleans here; nothing in this class acts on them.
  /// </summary>
  public bool IsKatigoriaEkpaidefsisRequired { get; set; }
  public bool IsArchikosPinakasKlimakionRequired { get; set; }
  public bool IsKladosEidikotitaRequired { get; set; }
  public bool AforaKladologio2023 { get; set; }
  public bool AforaDayk { get; set; }
  public bool EksaireitaiApoFmy { get; set; }
  /// <summary>
  /// These nullable ids stay null when unset, unlike the int day counts below, which default to 0.
  /// </summary>
  public int? DefaultEidosMisthodosiasId { get; set; }
  public int? StatheroKlimakioId { get; set; }
  public int? EapEidosSymvasisId { get; set; }
  public EapAbDekapenthimero EapAbDekapenthimero { get; set; }
  /// <summary>
  /// ApdKatigoria is nullable and can be left unset; EapAbDekapenthimero is not, so it always holds
  /// its enum default.
  /// </summary>
  public ApdKatigoria? ApdKatigoria { get; set; }
  public int ImeresYpologismouMisthodosias { get; set; }
  public bool ImeresYpologismouMisthodosiasImerologiaka { get; set; }
  public int ImeresYpologismouApousias { get; set; }
  public int ImeresYpologismouApergias { get; set; }
  public int ImeresYpologismouAstheneias { get; set; }
  public AstheneiaTroposPerikopisImeromisthiou AstheneiaTroposPerikopisImeromisthiou { get; set; }
}
