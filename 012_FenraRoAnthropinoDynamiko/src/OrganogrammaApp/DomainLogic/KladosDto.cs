using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// A branch (κλάδος) of staff; a branch with an end date has been replaced by NeaEidikotitaId.
/// </summary>
public class KladosDto : EntityDto<int>
{
    public string Perigrafi { get; set; }
    public string KodikosTaldevel { get; set; }
    public KatigoriaEkpaidefsis? KatigoriaEkpaidefsis { get; set; }
    public bool EpikindinesKaiAnthygieinesErgasies { get; set; }
    public DateTime? ImerominiaLixis { get; set; }
    public int? NeaEidikotitaId { get; set; }
    public string NeaEidikotitaPerigrafi { get; set; }
}
