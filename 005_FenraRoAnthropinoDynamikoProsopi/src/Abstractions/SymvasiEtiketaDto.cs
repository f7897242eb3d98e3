/*
 * Entity DTO tagged EntityType("SymvasiEtiketa") linking a SymvasiId to an EtiketaId, and carrying
 * the EtiketaPerigrafi text next to the id.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    [EntityType("SymvasiEtiketa")]
    public class SymvasiEtiketaDto : EntityDto<int>
    {
        public int SymvasiId { get; set; }

        public string EtiketaPerigrafi { get; set; }

        public int EtiketaId { get; set; }
    }
}
