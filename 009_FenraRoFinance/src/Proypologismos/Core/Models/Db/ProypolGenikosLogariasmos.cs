/*
 * Maps rows of PROYPOL_GENIKOILOGARIASMOI, keyed by a short ID that KaEsodon references through
 * ProteinomenosGenLogariasmos, with a description and two flags.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Proypologismos.Core.Models.Db
{
    [Table("PROYPOL_GENIKOILOGARIASMOI")]
    public class ProypolGenikosLogariasmos
    {
        [Column("ID")]
        [Key]
        public short Id { get; set; }
        public string Perigrafi { get; set; }
        public bool AforaKinoumenousKA { get; set; }
        public bool AforaMiKinoumenousKA { get; set; }
    }
}
