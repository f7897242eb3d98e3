using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// An employee in the lists, with the state and the active contract's details, for a period Apo to Eos.
/// </summary>
public class ErgazomenosMinimalDto : ErgazomenosBaseDto
{
    public KatastasiErgazomenou? KatastasiErgazomenou { get; set; }
    public DateTime? Apo { get; set; }
    public DateTime? Eos { get; set; }
    public string KladosStinEnergiSymvasi { get; set; }
    public string EidikotitaStinEnergiSymvasi { get; set; }
    public string KatigoriaEkpaidefsisStinEnergiSymvasi { get; set; }
    public string EidosSymvasisStinEnergiSymvasi { get; set; }
    public string EidosErgazomenouStinEnergiSymvasi { get; set; }
    public string EidosApascholisisStinEnergiSymvasi { get; set; }
    public string VareaStinEnergiSymvasi { get; set; }
}
