/*
 * Maps the SimeioAnalosis table to a class with a description, an optional Tmima link and an
 * optional link to another SimeioAnalosis row.
 */
using FenraRo.Finance.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Warehouse.Core.Models.Db
{
    [Table("SimeioAnalosis")]
    public class SimeioAnalosis
    {
        [Key]
        [Column("ID")]
        public int Id { get; set; }

        [Column("Perigrafi")]
        public string Perigrafi { get; set; }

        [Column("TmimaID")]
        public int? TmimaId { get; set; }
        [ForeignKey("TmimaId")]
        public Tmima Tmima { get; set; }
        
        /// <summary>
        /// A self-reference to another row of this table; a null ParentId marks a row with no
        /// parent.
        /// </summary>
        [Column("ParentID")]
        public int? ParentId { get; set; }
        [ForeignKey("ParentId")]
        public SimeioAnalosis Parent { get; set; }  
    }
}
