/*
 * Plain class with no table or key attributes. It holds one row of values: identifiers, start and
 * end dates, protocol data, cancellation details and decimal totals.
 */
namespace FenraRo.Finance.Revenue.Core.Models
{
    /// <summary>
    /// Every property is nullable, so a value that is not supplied stays null instead of becoming a
    /// default such as 0.
    /// </summary>
    public class KatastasiMetronEispraxhsDetail
    {
        public int? Id { get; set; }
        public int? AA { get; set; }
        public string Aitiologia { get; set; }
        public DateTime? HmerominiaEnarxis { get; set; }
        public DateTime? HmerominiaLixis { get; set; }
        public int? EidosID { get; set; }
        /// <summary>
        /// Unlike the int Id and EidosID, this is a long.
        /// </summary>
        public long? OfeilethsID { get; set; }
        public string AFM { get; set; }
        public string AAProtokolou { get; set; }
        public DateTime? HmeromhniaProtokolou { get; set; }
        public string Eponymia { get; set; }
        public bool? Akyromeno { get; set; }
        public string AitiologiaAkyroshs { get; set; }
        public DateTime? HmeromhniaAkyroshs { get; set; }
        /// <summary>
        /// The totals are independent properties. Nothing here computes Synolo from Katharo and
        /// Prosafksiseis, so their agreement depends on whoever fills them.
        /// </summary>
        public decimal? Katharo { get; set; }
        public decimal? Prosafksiseis { get; set; }
        public decimal? Synolo { get; set; }
        public decimal? EispraxeisDiagrafes { get; set; }
        public decimal? EispraxiKatharou { get; set; }
        public decimal? EispraxiProsafxisis { get; set; }
        public decimal? Diagrafes { get; set; }
    }
}
