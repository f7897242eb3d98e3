/*
 * Entity for one GenLog_ArthraEggrafes line. It records Xreosi and Pistosi amounts on a
 * GenLog_KATable code and is tied to its GenLog_Arthra header by ArthroId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    [Table("GenLog_ArthraEggrafes")]
    public class GenLog_ArthraEggrafes
    {
        /// <summary>
        /// Optional per-line rates that stay null when not set.
        /// </summary>
        public virtual decimal? FPA_PosostoFPA { get; set; }
        public virtual decimal? Katharo_PosostoFPA { get; set; }

        [Key]
        [Column("ID")]
        public virtual int Id { get; set; }
        /// <summary>
        /// Long value matching GenLog_KATable.Id. It backs the GenLog navigation through the
        /// ForeignKey attribute.
        /// </summary>
        [Column("GenLogID")] public virtual long GenLogId { get; set; }
        [ForeignKey("GenLogId")] public virtual GenLog_KATable GenLog { get; set; }

        public virtual decimal Xreosi { get; set; }
        public virtual decimal Pistosi { get; set; }
        public virtual string Aitiologia { get; set; }
        public long? SourceExodaKAID { get; set; }
        public long? SourceEsodaKAID { get; set; }
        /// <summary>
        /// Backs the Arthro navigation, the inverse of GenLog_Arthra.EggrafesArthrou.
        /// </summary>
        [Column("ArthroID")] public int ArthroId { get; set; }
        [ForeignKey("ArthroId")] public virtual GenLog_Arthra Arthro { get; set; }
    }
}
