/*
 * A result row for one document. It holds the ID, Seira and ArithmosTriplotipou, an optional
 * Katastasi, date, kind, amount and payment method, the OfeilethsID with its name and AFM, and the
 * Eispraxthen and Ypoloipo amounts.
 */
namespace FenraRo.Finance.Revenue.Core.Models.Views
{
    public class ParastatikaEsodonForApodeiksiSearchSp
    {
        public long ID { get; set; }
        public short? Katastasi { get; set; }
        public string Seira { get; set; }
        public int ArithmosTriplotipou { get; set; }
        public System.DateTime? HmerominiaEkdosis { get; set; }
        public string Perigrafi { get; set; }
        public string Ypalilos { get; set; }
        public int? EidosParastatikouID { get; set; }
        public string EidosParastatikouPerigrafi { get; set; }
        public decimal? PosoTriplotipou { get; set; }
        public int? ArthroGenLog { get; set; }

        public long OfeilethsID { get; set; }
        public string OfeiletisEponymia { get; set; }
        public string OfeiletisAFM { get; set; }
        public int? YpallilosID { get; set; }
        /// <summary>
        /// Unlike PosoTriplotipou, the Eispraxthen and Ypoloipo amounts are non-nullable decimals,
        /// so the source has to supply a value for every row.
        /// </summary>
        public decimal Eispraxthen { get; set; }
        public decimal Ypoloipo { get; set; }
        public int? TroposPliromisID { get; set; }
        public string TroposPliromisPerigrafis { get; set; }
    }
}
