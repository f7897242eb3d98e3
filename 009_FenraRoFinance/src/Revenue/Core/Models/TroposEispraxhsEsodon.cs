/*
 * Maps the TroposEispraxhsEsodon table as key–description pairs: short Id from TroposEispraxhsID
 * and Perigrafi from TroposEispraxhsPerigrafi.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models
{
    [Table("TroposEispraxhsEsodon")]
    public class TroposEispraxhsEsodon
    {
        [Key]
        [Column("TroposEispraxhsID")]
        public short Id { get; set; }

        [Column("TroposEispraxhsPerigrafi")]
        public string Perigrafi { get; set; }
    }
}
