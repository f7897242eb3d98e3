/*
 * Filter set for a catalogue search keyed by TelosTag. Every other criterion is nullable or a
 * reference type, so any of them can be left unset.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class SearchXrimatikoiKatalogoiByTelosTagRequest
    {

        public string TelosTag { get; set; }

        public bool? IsVevaiomenos { get; set; }

        /// <summary>
        /// Paging here uses Start, not the Skip of SearchXrimatikoiKatalogoiByIdsRequest.
        /// </summary>
        public int? Start { get; set; }
        public int? Length { get; set; }

        public int? AaXrisis { get; set; }
        public string AnagnoristikoKatalogou { get; set; }
        public string PerigrafiKatalogou { get; set; }

        public DateTime? HmerominiaKataxorisisApo { get; set; }

        public DateTime? HmerominiaKataxorisisEos { get; set; }

        public string Afm { get; set; }
        public string Eponymia { get; set; }

        public long? OfeilethsId { get; set; }
    }
}
