/*
 * Extends the base item with two integer ids, EidosSymvasisId and
 * EidosSymvasisStoicheioMisthodosiasId.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class AnadromikaStoicheioEditDto : AnadromikaStoicheioBaseDto
    {
        public int EidosSymvasisId { get; set; }

        public int EidosSymvasisStoicheioMisthodosiasId { get; set; }
    }
}
