/*
 * EF Core entity for the MetroEispraxhsEggrafi table, keyed by int ID, with optional XKEID and
 * DosiID references and creation audit fields.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models
{
    [Table("MetroEispraxhsEggrafi")]
    public class MetroEispraxhsEggrafi
    {
        [Column("ID")]
        [Key]
        public int ID { get; set; }
        public long? XKEID { get; set; }
        public long? DosiID { get; set; }
        public decimal? YpoloipoXreosis { get; set; }
        /// <summary>
        /// These are plain int columns with no navigation, so EF maps no relationship from them
        /// here.
        /// </summary>
        public int MetroEispraxhsID { get; set; }
        public int EtosID { get; set; }
        public decimal? Prosafksiseis { get; set; }
        /// <summary>
        /// Both audit fields are nullable and the class never sets them. The code that saves the
        /// row supplies them.
        /// </summary>
        public DateTime? CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public long? ParentOfeilethsID { get; set; }
    }
}
