/*
 * Transfer object for EidosEggrafou: a Perigrafi, a CanProstetheiMazika flag and the DmsDomainType
 * it belongs to.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("EidosEggrafou")]
    public class EidosEggrafouDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
        public bool CanProstetheiMazika { get; set; }
        public DmsDomainType DmsDomainType { get; set; }
    }
}
