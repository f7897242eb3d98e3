/*
 * Link row tying a GenLog_KATable code to a short TroposPliromhsId per EtosId. Its class name
 * differs from its table, GenLog_TroposPliromisApodeixhsExodon.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    [Table("GenLog_TroposPliromisApodeixhsExodon")]
    public class GenLog_TroposPliromis
    {
        public GenLog_TroposPliromis()
        {
        }

        [Key]
        [Column("ID")]
        public int Id { get; set; }

        [Column("EtosID")]
        public int EtosId { get; set; }

        [Column("GenLogID")]
        public long GenLogId { get; set; }

        [Column("TroposPliromhsID")]
        public short TroposPliromhsId { get; set; }
    }
}
