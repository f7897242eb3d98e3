/*
 * Maps the XorosApothikefsis table to a class whose rows can nest through a parent link, belong to
 * an Apothiki and carry a required type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Warehouse.Core.Models.Db
{
    [Table("XorosApothikefsis")]
    public class XorosApothikefsis
    {
        [Key]
        [Column("XorosApothikefsisID")]
        public int Id { get; set; }

        /// <summary>
        /// The PaterasID column feeds ParentId, and a null value marks a row with no parent.
        /// </summary>
        [Column("PaterasID")]
        public int? ParentId { get; set; }
        [ForeignKey("ParentId")]
        public XorosApothikefsis Parent { get; set; }

        /// <summary>
        /// Pairs with Apothiki.XoroiApothikefsis through the InverseProperty set on that
        /// collection.
        /// </summary>
        [Column("ApothikiID")]
        public int? ApothikiId { get; set; }
        [ForeignKey("ApothikiId")]
        public Apothiki Apothiki { get; set; }

        [Column("Perigrafh")]
        public string Perigrafi { get; set; }

        /// <summary>
        /// Non-nullable, so every row carries a type id, and an unset value goes out as 0.
        /// </summary>
        [Column("EidosXorouApothikefsisID")]
        public int EidosXorouApothikefsisId { get; set; }
        [ForeignKey("EidosXorouApothikefsisId")]
        public EidosXorouApothikefsis EidosXorouApothikefsis { get; set; }

        [Column("AA")]
        public int? AA { get; set; }

        [Column("Diefthinsi")]
        public string Diefthinsi { get; set; }

        /// <summary>
        /// A plain bool, unlike the bool? flags elsewhere, so it is always either true or false.
        /// </summary>
        [Column("XorosXreosisApoxreosis")]
        public bool IsXorosXreosisApoxreosis { get; set; }
    }
}
