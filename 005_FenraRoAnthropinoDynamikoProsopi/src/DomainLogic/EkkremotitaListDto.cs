/*
 * Summary row for one pending item: its date, domain type, a count and kind of contents, and an
 * identifier.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using System;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class EkkremotitaListDto
    {
        public DateTime ImerominiaEkkremotitas { get; set; }
        public EkkremotitaDomainType EkkremotitaDomainType { get; set; }
        public int PlithosPeriexomenon { get; set; }
        public string EidosPeriexomenon { get; set; }
        /// <summary>
        /// A new Guid is generated for each instance, including ones a serializer creates before
        /// overwriting the value from its input.
        /// </summary>
        public Guid UniqueId { get; set; } = Guid.NewGuid();
    }
}
