using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// The placement (τοποθέτηση) of an employee in a position for a period.
/// </summary>
public class TopothetisiDto : EntityDto<int>
{
    public int ErgazomenosId { get; set; }
    public string Eponimo { get; set; }
    public string Onoma { get; set; }
    public string OnomaPatros { get; set; }
    public string OnomaMitros { get; set; }
    public string Afm { get; set; }
    public string Amka { get; set; }
    public int? ThesiId { get; set; }
    public string Thesi { get; set; }
    public string XaraktiristikaThesis { get; set; }
    public string EidikiThesiDescription { get; set; }
    public int? MonadaId { get; set; }
    public string Monada { get; set; }
    public string MonadaDescriptionForUI { get; set; }
    public int? EidosMonadasId { get; set; }
    public string EidosMonadasPerigrafi { get; set; }
    public DateTime Apo { get; set; }
    public DateTime? Eos { get; set; }
    public bool EksairitaiApoEgkriseisAdeiwn { get; set; }
    public bool EksairitaiApoMoriodotiseis { get; set; }
    public bool EinaiTopothetisiAnaplirosis { get; set; }
    public TroposEpilogis TroposEpilogis { get; set; }
    public string ArithmosApofasis { get; set; }
    public DateTime? ImerominiaApofasis { get; set; }
    public string Scholia { get; set; }
    /// <summary>
    /// Asks the save to create an empty position in the unit when no position is chosen.
    /// </summary>
    public bool CreateKeniThesiOnSave { get; set; }

    public string TopothetisiFullDescription => $"{Eponimo} {Onoma} - {Thesi} - {Monada}";
}
