/*
 * Keyed by GrammatioId, each row carries two nullable integers, ArthroID and ArthroGenLog, and
 * either may be absent.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models.Views
{
    public class Grammatio_ArthroGenLogView
    {
        [Key]
        public long GrammatioId { get; set; }
        public int? ArthroID { get; set; }
        public int? ArthroGenLog { get; set; }
    }
}
