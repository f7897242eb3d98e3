using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    /// <summary>
    /// Ypologismeno stoixeio dto me pedia Perigrafis gia ektypwsi
    /// </summary>
    public class YpologismenoStoicheioMisthodosiasExtendedDto: YpologismenoStoicheioMisthodosiasDto
    {
        /// <summary>
        /// Id Symvasi
        /// </summary>
        public int SymvasiId { get; set; }
        /// <summary>
        /// Id eidos Misthodosias
        /// </summary>
        public int EidosMisthodosiasId { get; set; }
        /// <summary>
        /// Id Stoicheio Misthodosias
        /// </summary>
        public int StoicheioMisthodosiasId { get; set; }
        /// <summary>
        /// OnomaOmadas
        /// </summary>
        public string OmadaOnoma { get; set; }
        /// <summary>
        /// SintomografiaOmadas
        /// </summary>
        public string OmadaSintomografia { get; set; }
        /// <summary>
        /// Typos Perigrafis Omadas
        /// </summary>
        public string OmadasTyposPerigrafi { get; set; }
        /// <summary>
        /// Syntomografia Stoicheio Misthodosias
        /// </summary>
        public string Syntomografia { get; set; }
        /// <summary>
        /// Onoma Stoicheio Misthodosias
        /// </summary>
        public string Onoma { get; set; }
        /// <summary>
        /// Perigrafi Ektypwsis
        /// </summary>
        public string PerigrafiEktyposis
        {
            // The print description comes from the first non-empty of three sources. The payroll
            // template comes first, then the employee item, then the historical item.
            get
            {
                // A null or empty string falls through to the next source. A string of only spaces
                // is not empty here, so it wins.
                if (!string.IsNullOrEmpty(PerigrafiEktyposisProtypouMisthodosias))
                {
                    return PerigrafiEktyposisProtypouMisthodosias;
                }
                else if (!string.IsNullOrEmpty(PerigrafiEktyposisStoicheiouErgazomenou))
                {
                    return PerigrafiEktyposisStoicheiouErgazomenou;
                }

                // The historical description is returned as is, even if it is null or empty.
                return PerigrafiEktyposisIstorikoStoicheiou;
            }
        }
        /// <summary>
        /// Perigrafi Ektypwsis Istorikou Stoixeiou
        /// </summary>
        public string PerigrafiEktyposisIstorikoStoicheiou { get; set; }
        /// <summary>
        /// Perigrafi Ektypwsis Stoixeiou Ergazomenou
        /// </summary>
        public string PerigrafiEktyposisStoicheiouErgazomenou { get; set; }
        /// <summary>
        /// Perigrafi Ektypwsis Protypou Misthodosias
        /// </summary>
        public string PerigrafiEktyposisProtypouMisthodosias { get; set; }
    }
}
