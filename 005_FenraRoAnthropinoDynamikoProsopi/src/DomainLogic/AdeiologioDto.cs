/*
 * Groups KeliAdeiasDto cells in a list that starts empty; EosKai exposes Eos one day earlier when
 * Oloimero is true.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class AdeiologioDto
{
    public AdeiologioDto()
    {
        KeliAdeiasDtos = new List<KeliAdeiasDto>();
    }
    public List<KeliAdeiasDto> KeliAdeiasDtos { get; set; }
}

public class KeliAdeiasDto
{
    public EidosKeliou EidosKeliou { get; set; }
    public string Titlos { get; set; }
    public string Scholio { get; set; }
    public int? AitisiAdeiasId { get; set; }
    public DateTime Apo { get; set; }

    /// <summary>
    /// Set Oloimero first: when it is true, setting EosKai to 9 March stores Eos as 10 March, but
    /// if Oloimero is set afterwards, Eos stays 9 March.
    /// </summary>
    public DateTime EosKai
    {
        get => Eos.AddDays(Oloimero ? -1 : 0);
        set => Eos = value.AddDays(Oloimero ? 1 : 0);
    }


    public bool Oloimero { get; set; }

    public DateTime Eos { get; set; }
}
