/*
 * Link row mapped to GenLog_KathgoriaPromithefti that ties a GenLog_KATable code (GenLogId, a
 * long) to a KathgoriaId per EtosId. Each property is mapped explicitly to its column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    [Table("GenLog_KathgoriaPromithefti")]
    public class GenLog_KathgoriaPromithefti
    {
        public GenLog_KathgoriaPromithefti()
        {
        }
        [Key]
        [Column("ID")]
        public int ID { get; set; }
        [Column("GenLogID")]
        public long GenLogId { get; set; }
        [Column("KathgoriaID")]
        public int KathgoriaId { get; set; }
        [Column("EtosID")]
        public int EtosId { get; set; }
    }
}
