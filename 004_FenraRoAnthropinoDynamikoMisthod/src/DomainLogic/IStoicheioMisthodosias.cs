using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

/// <summary>
/// A pay item as its group and item codes place it; the combined codes and the basic calculation
/// element are worked out from these.
/// </summary>
public interface IStoicheioMisthodosias
{
    TyposOmadasStoicheiouMisthodosias TyposOmadasStoicheiouMisthodosias { get; set; }
    int? OmadaKodikosTaldevel { get; set; }
    int? KodikosTaldevel { get; set; }
    EidikiFormaYpologismou? FormaYpologismou { get; set; }
    string OmadaKodikosEmfanisis { get; set; }
    string AAEmfanisis { get; set; }
}
