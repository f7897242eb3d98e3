using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// A specialty (ειδικότητα) within a branch; one with an end date has been replaced by NeaEidikotitaId.
/// </summary>
public class EidikotitaDto : EntityDto<int>
{
    public string Perigrafi { get; set; }
    public string PerigrafiStoErgani { get; set; }
    public string KodikosTaldevel { get; set; }
    public int? KladosId { get; set; }
    public string KladosPerigrafi { get; set; }
    public KatigoriaEkpaidefsis? KatigoriaEkpaidefsis { get; set; }
    public bool EpikindinesKaiAnthygieinesErgasies { get; set; }
    public DateTime? ImerominiaLixis { get; set; }
    public int? NeaEidikotitaId { get; set; }
    public string NeaEidikotitaPerigrafi { get; set; }
}
