/*
 * Extends the base item with a single StoicheioMisthodosiasProtypoId integer.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class AnadromikaStoicheioViewDto : AnadromikaStoicheioBaseDto
    {
        public int StoicheioMisthodosiasProtypoId { get; set; }
    }
}
