/*
 * Link row mapped to GenLog_Synalasomenoi that ties a GenLog_KATable code (GenLogId) to a
 * SynalasomenosId for one EtosId. Each property is mapped to an explicit column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    [Table("GenLog_Synalasomenoi")]
    public class GenLog_Synalasomenoi
    {
        public GenLog_Synalasomenoi()
        {
        }

        [Key]
        [Column("ID")]
        public int Id { get; set; }

        [Column("GenLogID")]
        public long GenLogId { get; set; }

        [Column("SynalasomenosID")]
        public int SynalasomenosId { get; set; }

        [Column("EtosID")]
        public int EtosId { get; set; }
    }
}
