/*
 * Lookup row of the KatastashApodeixhs table. ApodeixiExodon.Katastash resolves through its
 * KatastashID key, which keeps its column name unchanged.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Apodeixeis
{
    [Table("KatastashApodeixhs")]
    public class KatastashApodeixhs
    {
        [Key]
        public int KatastashID { get; set; }

        public string? Perigrafh { get; set; }
    }
}
