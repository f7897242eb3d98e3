/*
 * Entity Framework entity for the Doseis table, keyed by the ID column. Each row points to one
 * parent XrimatikosKatalogosEggrafh and stores amounts, a percentage, a due date and text fields,
 * plus a view object that is not saved to the database.
 */
using FenraRo.Finance.Revenue.Core.Models.DbViews;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models
{
    [Table("Doseis")]
    public class Dosi
    {
        public Dosi() { }

        [Column("ID")]
        [Key]

        public long Id { get; set; }

        /// <summary>
        /// This is stored in the ParentID column. EF Core pairs it with the
        /// XrimatikosKatalogosEggrafh navigation because the property is named after that
        /// navigation plus Id.
        /// </summary>
        [Column("ParentID")]
        public long XrimatikosKatalogosEggrafhId { get; set; }
        /// <summary>
        /// The property is named AA, but it is stored in the AAXrisis column.
        /// </summary>
        [Column("AAXrisis")]
        public int AA { get; set; }
        /// <summary>
        /// This is nullable, so a row may have no linked value.
        /// </summary>
        public long? DoshProigoumenouEtousID { get; set; }
        public decimal PosostoFPA { get; set; }
        public decimal Poso { get; set; }

        public decimal PosoFPA { get; set; }
        public decimal SinolikoPoso { get; set; }
        public DateTime HmerominiaLixis { get; set; }
        public string Perigrafi { get; set; }
        public string AnagnoristikoDosis { get; set; }
        public XrimatikosKatalogosEggrafh XrimatikosKatalogosEggrafh { get; set; }


        /// <summary>
        /// Because of NotMapped, EF neither reads nor writes this property. It stays null unless
        /// code fills it after the row is loaded.
        /// </summary>
        [NotMapped]
        public DoseisYpoloipoProsApodeixhView YpoloipoProsApodeixhView { get; set; }
    }
}
