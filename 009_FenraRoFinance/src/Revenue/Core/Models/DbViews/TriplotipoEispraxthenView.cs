/*
 * Maps a row of a long ID and a decimal total, with ID marked as the key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models.DbViews
{
    public class TriplotipoEispraxthenView
    {
        [Key]
        public long ID { get; set; }
        public decimal SinolikoPoso { get; set; }
    }
}
