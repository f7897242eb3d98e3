/*
 * Link row tying a GenLog_KATable code (GenLogId) to an EidosAxiografouId within one EtosId. Each
 * property maps to a column of a different casing, such as GenLogId to GenLogID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    [Table("GenLog_EidosAxiografouEsodon")]
    public class GenLog_EidosAxiografouEsodon
    {
        public GenLog_EidosAxiografouEsodon()
        {
        }

        [Key]
        [Column("ID")]
        public int Id { get; set; }

        [Column("GenLogID")]
        public long GenLogId { get; set; }

        [Column("EidosAxiografouID")]
        public int EidosAxiografouId { get; set; }

        [Column("EtosID")]
        public int EtosId { get; set; }
    }
}
