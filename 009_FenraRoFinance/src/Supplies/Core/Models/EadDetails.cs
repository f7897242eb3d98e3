/*
 * Entity for one detail line of an Ead: an amount charged to a KaDapanon entry through the long
 * KAID column, together with the ProionParastatikou rows attached to it.
 */
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using FenraRo.Finance.Supplies.Core.Models.Parastatika;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models
{

    [Table("EadDetails")]
    public class EadDetails
    {
        [Key]
        [Column("Id")]
        public int Id { get; set; }

        [Column("EADID")]
        public int EadId { get; set; }

        [Column("KAID")]
        public long KAId { get; set; }

        public decimal Poso { get; set; }

        [ForeignKey(nameof(EadId))]
        public Ead? Ead { get; set; }

        [ForeignKey(nameof(KAId))]
        public KaDapanon? KaDapanon { get; set; }

        /// <summary>
        /// Not initialized, so it is null unless loaded or assigned.
        /// </summary>
        public ICollection<ProionParastatikou>? ProionParastatikou { get; set; }
    }
}
