/*
 * A record holding an Ora time plus a MonadaId and a Monada string.
 */
using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("ApousiaElegchos")]
    public class ApousiaElegchosDto: EntityDto<int>
    {
        public DateTime Ora { get; set; }
        public int MonadaId { get; set; }
        public string Monada { get; set; }
    }
}
