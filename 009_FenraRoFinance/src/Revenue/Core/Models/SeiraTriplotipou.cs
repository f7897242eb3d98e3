/*
 * Maps the SeiraTriplotipou table keyed by SeiraID. Triplotipo.Seira navigates to it through
 * Triplotipo.SeiraId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models
{
    [Table("SeiraTriplotipou")]
    public class SeiraTriplotipou
    {
        [Column("SeiraID")]
        [Key]
        public int Id { get; set; }
        public string Seira { get; set; }
    }
}
