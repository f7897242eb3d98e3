/*
 * EF Core entity for the Esoda_MetraEispraxhs_XreoseisProsDesmefsiSnapshot table. Each row carries
 * a snapshotID Guid, optional XKEID and DosiID references, amounts, debtor and DOY details, and
 * two flags. It may belong to one KatastasiMetronEispraxhs through the nullable
 * KatastasiMetronEispraxhsId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models
{
    [Table("Esoda_MetraEispraxhs_XreoseisProsDesmefsiSnapshot")]
    public class KatastasiMetronEispraxhsXreoseis
    {
        [Column("ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// This is not nullable, so every saved row has a Guid. The class assigns none itself, so
        /// whoever creates the row must set it.
        /// </summary>
        public Guid snapshotID { get; set; }

        public long? XKEID { get; set; }
        public long? DosiID { get; set; }
        public decimal? YpoloipoXreosis { get; set; }
        public decimal? Prosafksisi { get; set; }
        public long OfeilethsID { get; set; }
        public string Eponymia { get; set; }
        public string AFM { get; set; }
        public int EtosID { get; set; }
        /// <summary>
        /// hasDesmefsi is nullable and can be unset, while hasExairesi below is always true or
        /// false.
        /// </summary>
        public bool? hasDesmefsi { get; set; }
        public int? DoyID { get; set; }
        public string DoyPerigrafi { get; set; }
        public bool hasExairesi { get; set; }
        public long? ParentOfeilethsID { get; set; }
        public string AnagnoristikoXreosis { get; set; }
        
        /// <summary>
        /// Because this is nullable, a row may exist without a KatastasiMetronEispraxhs.
        /// </summary>
        public int? KatastasiMetronEispraxhsId { get; set; }

        /// <summary>
        /// ForeignKey ties this navigation to KatastasiMetronEispraxhsId. Being virtual, it can be
        /// lazy-loaded if EF proxies are enabled.
        /// </summary>
        [ForeignKey("KatastasiMetronEispraxhsId")]
        public virtual KatastasiMetronEispraxhs KatastasiMetronEispraxhs { get; set; }
    }
}
