/*
 * Transfer object for the Argia entity, tagged by EntityType, carrying a date, a Perigrafi text, a
 * TyposArgias value and an optional EidosArgiasId reference.
 */
using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("Argia")]
    public class ArgiaDto : EntityDto<int>
    {
        public DateTime Imerominia { get; set; }
        public string Perigrafi { get; set; }
        public TyposArgias TyposArgias { get; set; }
        public int? EidosArgiasId { get; set; }
    }
}
