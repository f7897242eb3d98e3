/*
 * Extends KlimakioApofasiDto with the XrisimopoieitaiSeYpologismoProsopikou flag, which
 * GroupedErgazomenosKlimakioApofaseisDto reads together with ChrisiStiMisthodosia.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class KlimakioApofasiProsDiorthosiDto : KlimakioApofasiDto
    {
        public bool XrisimopoieitaiSeYpologismoProsopikou { get; set; }
    }
}
