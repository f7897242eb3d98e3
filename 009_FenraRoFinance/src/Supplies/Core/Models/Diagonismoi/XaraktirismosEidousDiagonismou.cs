/*
 * Lookup row of the XarakthrismosEidousDiagonismou table, spelled differently from the class.
 * DiagonismosEggrafi stores this Id without a declared navigation, and KimdisId is kept as a
 * string.
 */
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Diagonismoi
{
    [Table("XarakthrismosEidousDiagonismou")]
    public class XaraktirismosEidousDiagonismou
    {
        [Key]
        [Column("ID")]
        public int Id { get; set; }

        [Column("Perigrafi")]
        public string? Perigrafi { get; set; }

        [Column("KimdisID")]
        public string? KimdisId { get; set; }
    }
}
