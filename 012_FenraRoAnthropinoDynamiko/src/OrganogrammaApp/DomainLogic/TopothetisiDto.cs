using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// The placement (τοποθέτηση) of an employee in a position for a period.
/// </summary>
public class TopothetisiDto : EntityDto<int>
{
    public int ErgazomenosId { get; set; }
    public string Eponimo { get; set; }
    public int? ThesiId { get; set; }
    public string Thesi { get; set; }
    public string XaraktiristikaThesis { get; set; }
    public int MonadaId { get; set; }
    public string MonadaDescriptionForUI { get; set; }
    public int? EidosMonadasId { get; set; }
    public string EidosMonadasPerigrafi { get; set; }
    public DateTime Apo { get; set; }
    public DateTime? Eos { get; set; }
    public bool EksairitaiApoEgkriseisAdeiwn { get; set; }
    public bool EksairitaiApoMoriodotiseis { get; set; }
}
