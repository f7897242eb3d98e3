/*
 * Lookup entity for KathgoriaPromithefti that maps KathgoriaID to Id and Perigrafh to an optional
 * description; Synalasomenos refers to it by KathgoriaPromitheftiId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models
{
    [Table("KathgoriaPromithefti")]
    public class KathgoriaPromithefti
    {
        [Key]
        [Column("KathgoriaID")]
        public int Id { get; set; }
        [Column("Perigrafh")]
        public string? Perigrafi { get; set; }

    }
}
