/*
 * Holds one dated Oromisthio rate for a Klimakio and an EidosYperorias, each with a text copy, and
 * also keyed by the TyposYperorias enum. ImerominiaApo is required and ImerominiaEos is nullable.
 * Instances appear in KlimakioDto.OromisthiaYperorion.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("KlimakioOromisthioYperorias")]
    public class KlimakioOromisthioYperoriasDto : EntityDto<int>
    {
        public int KlimakioId { get; set; }
        public string KlimakioPerigrafi { get; set; }
        public TyposYperorias TyposYperorias { get; set; }
        public string TyposYperoriasPerigrafi { get; set; }
        public int EidosYperoriasId { get; set; }
        public string EidosYperoriasPerigrafi { get; set; }
        public decimal Oromisthio { get; set; }
        public DateTime ImerominiaApo { get; set; }
        public DateTime? ImerominiaEos { get; set; }
    }
}
