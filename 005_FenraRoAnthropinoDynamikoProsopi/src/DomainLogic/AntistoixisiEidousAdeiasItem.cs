/*
 * One pair of source and destination leave type ids.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class AntistoixisiEidousAdeiasItem
    {
        public int SourceEidosAdeiasId { get; set; }
        public int DestEidosAdeiasId { get; set; }
    }
}
