/*
 * Carries one ApoklisiMisthologiou record: a text Perigrafi, two required integer identifiers and
 * an optional Apo date, tagged through EntityType.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("ApoklisiMisthologiou")]
    public class ApoklisiMisthologiouDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
        public int MisthologioVersionId { get; set; }
        public int EidosSymvasisId { get; set; }
        public DateTime? Apo { get; set; }
    }
}
