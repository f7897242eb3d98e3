using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{ 
    /// <summary>
    /// Dedomena Ypologismou Anadromikou 
    /// </summary>
    public class YpologismosAnadromikouRequestDto
    {
        /// <summary>
        /// Id Anadromiou
        /// </summary>
        public int? AnadromikoId { get; set; }
        /// <summary>
        /// Typos Anadromikou
        /// </summary>
        public TyposAnadromikon Typos { get; set; }
        /// <summary>
        /// Katastasi Ypologismou anadromikou
        /// </summary>
        public KatastasiYpologismouAnadromikou? KatastasiAnadromikou { get; set; }
        /// <summary>
        /// Imerominia Apo
        /// </summary>
        public DateTime ImerominiaApo { get; set; }
        /// <summary>
        /// Imerominia Eos
        /// </summary>
        public DateTime ImerominiaEos { get; set; }
        /// <summary>
        /// Eidos Symvasis Filter
        /// </summary>
        public string EidosSymvasis { get; set; }
        /// <summary>
        /// Eidos Apasxolisis Filter
        /// </summary>
        public string EidosApasxolisis { get; set; }
        /// <summary>
        /// Eidos Ergazomenou Filter
        /// </summary>
        public string EidosErgazomenou { get; set; }
        /// <summary>
        /// Omades Misthodosias Filter
        /// </summary>
        public string OmadesMisthodosias { get; set; }
        /// <summary>
        /// Organogrammata Filter
        /// </summary>
        public string Organogrammata { get; set; }
        /// <summary>
        /// OrganogrammaMonades Filter
        /// </summary>
        public string OrganogrammaMonades { get; set; }
        /// <summary>
        /// OrganogrammaMeYpagomenesMonades Filter
        /// </summary>
        public bool OrganogrammaMeYpagomenesMonades { get; set; }
        /// <summary>
        /// OrganogrammaErgazomenoi Filter
        /// </summary>
        public string OrganogrammaErgazomenoi { get; set; }
        /// <summary>
        /// Dedomena eidous misthodosias gia anadromiko
        /// Otan kataxorountai oi misthodosies yparxei mono ena eidos gia kathe anadromiko
        /// </summary>
        public List<AnadromikoEidosMisthodosiasDto> EidiMisthodosias { get; set; }
    }
}
