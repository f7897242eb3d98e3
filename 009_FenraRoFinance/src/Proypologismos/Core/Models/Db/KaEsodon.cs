/*
 * Maps rows of KATable the same way KaDapanon maps its table, plus a nullable isProkatavoli flag
 * and an optional ProypolGenikosLogariasmos link; AnamorfosiKa refers to it through EsodaKAID.
 */
using FenraRo.Finance.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Proypologismos.Core.Models.Db
{
    [Table("KATable")]
    public class KaEsodon
    {
        [Key]
        [Column("ID")]
        public long Id { get; set; }
        public string KA { get; set; }
        public string AnalitikiPerigrafi { get; set; }

        [Column("Etos")]
        public int EtosId { get; set; }
        public int KatastasiID { get; set; }
        public decimal Protathenta { get; set; }
        public decimal Egkrithenta { get; set; }
        [Column("isProkatavoli")]
        public  bool?  IsProkatavoli { get; set; }
        /// <summary>
        /// Declared short? to match the short key of ProypolGenikosLogariasmos; null leaves the
        /// navigation without a row.
        /// </summary>
        public  short? ProteinomenosGenLogariasmos { get; set; }
        public EtosSynergasia Etos { get; set; }
        [ForeignKey("ProteinomenosGenLogariasmos")]
        public ProypolGenikosLogariasmos ProypolGenikosLogariasmos { get; set; }
    }
}
