/*
 * One dated VasikosMisthos and Oromisthio pair, held in KlimakioDto.KlimakioVasikoiMisthoi. Unlike
 * its siblings it carries no EntityType attribute.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class KlimakioVasikosMisthosDto : EntityDto<int>
    {
        public DateTime ImerominiaApo { get; set; }
        public DateTime? ImerominiaEos { get; set; }
        public decimal VasikosMisthos { get; set; }
        public decimal Oromisthio { get; set; }
    }
}
