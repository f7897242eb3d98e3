
/*
 * Plain holder with no mapping attributes for one Xreosi's current figures: its keys, three
 * remittance-info strings, current total, net, Prosafksisi and Krathseis amounts, Perigrafi and
 * OfeilethsID.
 */
namespace FenraRo.Finance.Revenue.Core.Models
{
    public class YpoloipoXreosis
    {
        public long XreosiId { get; set; }
        public short EidosXreosisId { get; set; }
        public string DiasRemittanceInfo { get; set; }
        public string EltaRemittanceInfo { get; set; }
        public string FinanceRemittanceInfo { get; set; }
        public decimal CurrentSynolo { get; set; }
        public decimal CurrentKatharoPoso { get; set; }
        public decimal CurrentProsafksisi { get; set; }
        public decimal CurrentKrathseis { get; set; }
        public string Perigrafi { get; set; }
        public long? OfeilethsID { get; set; }
    }
}
