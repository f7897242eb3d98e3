/*
 * Lookup entity for EAD series that maps SeiraID to Id and the Seira column to Perigrafi; Ead
 * links here through SeiraId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models
{
    [Table("SeiraEAD")]
    public class SeiraEad
    {
        [Key]
        [Column("SeiraID")]
        public int Id { get; set; }

        [Column("Seira")]
        public string Perigrafi { get; set; }
    }
}
