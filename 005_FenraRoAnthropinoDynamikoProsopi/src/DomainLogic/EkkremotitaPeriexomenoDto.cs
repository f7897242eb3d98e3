/*
 * One content line of a pending item: its kind, a description and free-form extra text.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class EkkremotitaPeriexomenoDto
    {
        public string EidosPeriexomenou { get; set; }
        public string Perigrafi { get; set; }
        
        public string ExtraInfo { get; set; }
    }
}
