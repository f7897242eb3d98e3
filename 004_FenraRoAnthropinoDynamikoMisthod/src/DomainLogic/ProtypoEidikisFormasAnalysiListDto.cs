using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class ProtypoEidikisFormasAnalysiListDto : EntityDto<int>
    {
        /// <summary>
        /// Defaults to the local current time, including time of day, not midnight.
        /// </summary>
        public DateTime ImerominiasApo { get; set; } = DateTime.Now;
        public int? KodikosTaldevel { get; set; }
        public int StoicheioMisthodosiasProtypoId { get; set; }
        public string StoicheioMisthodosiasProtypoPerigrafi { get; set; }
        public EidikiFormaYpologismou EidikiFormaYpologismou { get; set; }
        /// <summary>
        /// Null means the period has no end.
        /// </summary>
        public DateTime? ImerominiasEos { get; set; }
        /// <summary>
        /// Range filters on the two dates: start from/to (ImerominiasApo) and end from/to
        /// (ImerominiasEos); the list sends them as filter names only.
        /// </summary>
        public DateTime? ApoImerominiaApo { get; set; }
        public DateTime? EosImerominiaApo { get; set; }
        public DateTime? ApoImerominiaEos { get; set; }
        public DateTime? EosImerominiaEos { get; set; }
    }
}
