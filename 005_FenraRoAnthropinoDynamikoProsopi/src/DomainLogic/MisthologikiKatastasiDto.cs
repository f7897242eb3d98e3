/*
 * Carries a computed MisthologikiKatastasi for one Ergazomenos at a given date: day counters split
 * between Klimakia and Vathmoi, and two timelines of YpologismosKlimakiouDto and
 * YpologismosVathmouDto entries. All three types implement IDto directly instead of deriving from
 * EntityDto<int>.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using IDto = FenraRo.Core.Models.IDto;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("MisthologikiKatastasi")]
    public class MisthologikiKatastasiDto : IDto
    {
        public int ErgazomenosId { get; set; }
        public DateTime Imerominia { get; set; }  // Imerominia Apokatastasis
        /// <summary>
        /// The day counts are plain int fields with no cross-checks. Their totals and relations
        /// depend entirely on whatever fills them.
        /// </summary>
        public int ImeresPoiniPragmatiki { get; set; }
        public int ImeresPoiniKlimakia { get; set; }
        public int ImeresPoiniVathmoi { get; set; }
        public int ImeresProypiresiaKlimakia { get; set; }
        public int ImeresProypiresiaVathmoi { get; set; }
        public int ImeresKatataxiKlimakia { get; set; }
        public int ImeresKatataxiVathmoi { get; set; }
        public int ImeresPragmatiki { get; set; }
        public int ImeresVarea { get; set; }
        public List<YpologismosKlimakiouDto> ExelixiKlimakia { get; set; }
        public List<YpologismosVathmouDto> ExelixiVathmoi { get; set; }
    }

    /// <summary>
    /// Each entry pairs a date with a KlimakioDto and an ImeresPleonazon count.
    /// YpologismosVathmouDto below has the same shape with a VathmosDto.
    /// </summary>
    public class YpologismosKlimakiouDto : IDto
    {
        public DateTime Imerominia { get; set; }  // Imerominia Analisis/ Ypologismou
        public KlimakioDto Klimakio { get; set; }
        public int ImeresPleonazon { get; set; }
    }

    public class YpologismosVathmouDto : IDto
    {
        public DateTime Imerominia { get; set; }  // Imerominia Analisis/ Ypologismou
        public VathmosDto Vathmos { get; set; }
        public int ImeresPleonazon { get; set; }
    }
}
