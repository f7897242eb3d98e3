/*
 * Link row tying a GenLog_KATable code to a TrapezikosLogariasmosId per EtosId. The class name is
 * singular, but it maps to the table GenLog_TrapezikoiLogariasmoi.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    [Table("GenLog_TrapezikoiLogariasmoi")]
    public class GenLog_TrapezikosLogariasmos
    {
        public GenLog_TrapezikosLogariasmos()
        {
        }

        [Key]
        [Column("ID")]
        public int Id { get; set; }

        [Column("GenLogID")]
        public long GenLogId { get; set; }

        [Column("TrapezikosLogariasmosID")]
        public int TrapezikosLogariasmosId { get; set; }

        [Column("EtosID")]
        public int EtosId { get; set; }
    }
}
