/*
 * Maps rows of KATableExoda, whose Etos column holds EtosId, to an EtosSynergasia along with
 * Protathenta and Egkrithenta amounts; AnamorfosiKa refers to it through ExodaKAID.
 */
using FenraRo.Finance.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Proypologismos.Core.Models.Db
{
    [Table("KATableExoda")]
    public class KaDapanon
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
        public EtosSynergasia Etos { get; set; }
    }
}
