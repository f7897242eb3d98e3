/*
 * A record with an Apo–Eos range, a required SymvasiId, and optional ElegchosApousionId, AdeiaId
 * and PoiniId references.
 */
using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("Apousia")]
    public class ApousiaDto: EntityDto<int>
    {
        public DateTime Apo { get; set; }
        public DateTime Eos { get; set; }
        public int? ElegchosApousionId { get; set; }
        public int SymvasiId { get; set; }
        public int? AdeiaId { get; set; }
        public int? PoiniId { get; set; }
    }
}
