/*
 * Two DTOs tagged with the EidosSymvasis entity type: an empty subclass of EidosSymvasisBaseDto,
 * and a list row that adds two description strings.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

[EntityType("EidosSymvasis")]
public class EidosSymvasisMisthodosiaBaseDto : EidosSymvasisBaseDto
{
}

[EntityType("EidosSymvasis")]
public class EidosSymvasisMisthodosiaListDto : EidosSymvasisMisthodosiaBaseDto
{
    public string StatheroKlimakioPerigrafi { get; set; }
    public string EapEidosSymvasisPerigrafi { get; set; }
}
