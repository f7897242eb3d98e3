/*
 * Link row tying a GenLog_KATable code to a KathgoriaForouId for one EtosId. It has no [Table]
 * attribute, so this class does not set its table name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    public class GenLog_KathgoriaForou
    {
        public GenLog_KathgoriaForou()
        {

        }
        [Key]
        [Column("ID")]
        public int Id { get; set; }
        [Column("GenLogID")]
        public long GenLogId { get; set; }
        [Column("KathgoriaForouID")]
        public int KathgoriaForouId { get; set; }
        [Column("EtosID")]
        public int EtosId { get; set; }
    }
}
