/*
 * Maps rows of ApofaseisKA. Each row points through AnamorfosiId to its parent Anamorfosi, and
 * through one of two nullable keys to either a KaEsodon or a KaDapanon row. It keeps the previous
 * and new amounts and descriptions side by side.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Proypologismos.Core.Models.Db
{
    [Table("ApofaseisKA")]
    public class AnamorfosiKa
    {
        [Column("ID")]
        public long Id { get; set; }
        [Column("ApofasiID")]
        public int AnamorfosiId { get; set; }
        public decimal Poso { get; set; }
        public decimal PreviousPoso { get; set; }

        public long? EsodaKAID { get; set; }
        public long? ExodaKAID { get; set; }
        [Column("IsEsoda")]
        public  bool?  IsEsodaNullable { get; set; }
        /// <summary>
        /// Not persisted itself: reads and writes go through IsEsodaNullable, so any assignment
        /// stores a non-null value.
        /// </summary>
        [NotMapped]
        public bool IsEsoda
        {
            get
            {
                // A stored IsEsoda value wins; when it is null, the row counts as Esoda only if
                // EsodaKAID has a value. For example, a null column with EsodaKAID 12 gives true.
                return IsEsodaNullable?? EsodaKAID.HasValue;
            }
            set
            {
                this.IsEsodaNullable = value;
            }
        }
        public bool IsApothematikoEsoda { get; set; }
        public bool IsApothematikoExoda { get; set; }
        [Column("NeoKA")]
        public bool IsNeosKa { get; set; }
        public string Sxolia { get; set; }
        public string PreviousAnalitikiPerigrafi { get; set; }
        public string NewAnalitikiPerigrafi { get; set; }
        public string PreviousSinoptikiPerigrafi { get; set; }
        public string NewSinoptikiPerigrafi { get; set; }
        [ForeignKey("ExodaKAID")]
        public KaDapanon KaDapanon { get; set; }
        [ForeignKey("EsodaKAID")]
        public KaEsodon KaEsodon { get; set; }
        [ForeignKey("AnamorfosiId")]
        public Anamorfosi Anamorfosi { get; set; }

    }
}
