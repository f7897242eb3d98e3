using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

public class ErgazomenosDto : ErgazomenosBaseDto
{
    public string Afm { get; set; }
    public string Amka { get; set; }
    public string ArithmosTaftotitas { get; set; }
    public int? EidosTaftotitasId { get; set; }
    public string OnomaPatros { get; set; }
    public string EponimoPatros { get; set; }
    public string OnomaMitros { get; set; }
    public string EponimoMitros { get; set; }
    public Fylo? Fylo { get; set; }
    public DateTime? ImerominiaGennisis { get; set; }
    public string Scholio { get; set; }
    public string PerigrafiForUI => GetErgazomenosDescription();
}
