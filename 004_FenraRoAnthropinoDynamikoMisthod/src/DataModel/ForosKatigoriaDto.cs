/*
 * Tax category record: code, names and texts, three settlement flags, an optional employer id and
 * links to the tax template and optional special-contribution template.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class ForosKatigoriaDto : EntityDto<int>
    {
        public string KodikosTaldevel { get; set; }

        public string Onoma { get; set; }

        public string Nomologia { get; set; }

        public string Sxolia { get; set; }

        public string PerigrafiStisVevaioseis { get; set; }

        public bool YpologismosForouMeEkkatharisi { get; set; }

        public bool YpologismosEidikisEisforasMeEkkatharisi { get; set; }

        public bool SimmetexeiStisEkkatharisi { get; set; }

        public int? ErgodotisId { get; set; }

        public int ForosStoicheioMisthodosiasProtypoId { get; set; }

        /// <summary>
        /// Nullable, unlike ForosStoicheioMisthodosiasProtypoId, so a category may have no
        /// special-contribution template.
        /// </summary>
        public int? EidikiEisforaStoicheioMisthodosiasProtypoId { get; set; }
    }
}
