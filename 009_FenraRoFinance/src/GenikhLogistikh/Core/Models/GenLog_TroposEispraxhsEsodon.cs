/*
 * Link row mapped to GenLog_TroposEispraxhsEsodon that ties a GenLogID code to a short
 * TroposEispraxhsID for one EtosID. Property names match the columns directly.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    [Table("GenLog_TroposEispraxhsEsodon")]
    public class GenLog_TroposEispraxhsEsodon
    {
        
        public GenLog_TroposEispraxhsEsodon()
        {
        }

        [Key] [Column("ID")] public int Id { get; set; }

        public int EtosID { get; set; }
        public long GenLogID { get; set; }
        public short TroposEispraxhsID { get; set; }
    }
}
