/*
 * Describes one interval of an AitisiAdeias from Apo to Eos, with its EidosAdeias type, Diarkeia
 * and KatharesImeres. It implements IDiastimaAdeias, so its text description comes from that
 * interface.
 */
using System.ComponentModel.DataAnnotations;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class AitisiAdeiasDiastimaBaseDto : EntityDto<int>, IDiastimaAdeias
{
    public int AitisiAdeiasId { get; set; }
    public int? OrarioKataxorisisId { get; set; }
    [Display(Name = "Είδος Αδείας")]
    public int EidosAdeiasId { get; set; }
    public TyposAdeias EidosAdeiasTyposAdeias { get; set; }
    public string EidosAdeiasPerigrafi { get; set; }
    public DateTime Apo { get; set; }
    public DateTime Eos { get; set; }
    public short Diarkeia { get; set; }
    public bool Oligoori { get; set; }
    public bool Anaklisi { get; set; }

    /// <summary>
    /// The cast selects the IDiastimaAdeias GetDescription and passes EidosAdeiasPerigrafi to it,
    /// so the text includes the type's description.
    /// </summary>
    public override string ToString()
    {
        return ((IDiastimaAdeias)this).GetDescription(EidosAdeiasPerigrafi);
    }
    
    public decimal KatharesImeres { get; set; }
}
