/*
 * Holds one total amount and its calculation inputs for an AnadromikoErgazomenosId and an item id,
 * with a list of YpologismenoStoicheioMisthodosiasDto entries.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class AnadromikoErgazomenosStoicheioSynoloDto : EntityDto<int>
    {
		public decimal Poso { get; set; }
		public decimal PosoYpologismou { get; set; }
		public string SynartisiTypouYpologismou { get; set; }
		public int AnadromikoErgazomenosId { get; set; }
        public int EidosSymvasisStoicheioMisthodosiasId { get; set; }
        public bool EinaiApoYpologismo { get; set; }
        public TyposAnadromikon TyposAnadromikon { get; set; }
        /// <summary>
        /// Starts null, not empty, so readers must check it before iterating.
        /// </summary>
        public List<YpologismenoStoicheioMisthodosiasDto> StoicheiaPliromon { get; set; }
    }
}
