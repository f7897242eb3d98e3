/*
 * Holds request data only: a check date, two id lists and two boolean flags, with no defaults and
 * no behaviour.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class EnimerosiSymvasiErganiRequestDto
{
    public DateTime ImerominiaElegxou { get; set; }
    public List<int> EidosSymvasisId { get; set; }
    public bool EnimerosiMonoEnergon { get; set; }
    public bool EnimerosiMonoOsonDenEinaiSympliromena{ get; set; }
    public List<int> ErgazomenoiIds { get; set; }
}
