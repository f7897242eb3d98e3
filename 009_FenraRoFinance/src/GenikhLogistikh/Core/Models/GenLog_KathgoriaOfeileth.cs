/*
 * Link row mapped to GenLog_KathgoriaOfeileth that ties a GenLogID code to a KatigoriaID for one
 * EtosID. Property names match the column names directly.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    [Table("GenLog_KathgoriaOfeileth")]
    public class GenLog_KathgoriaOfeileth
    {
        public GenLog_KathgoriaOfeileth()
        {
        }

        [Key]
        [Column("ID")]
        public int ID { get; set; }

        public long GenLogID { get; set; }
        public int KatigoriaID { get; set; }

        public int EtosID { get; set; }
    }
}
