/*
 * Second mapping onto the Diagonismos table that exposes only the key and the stored file bytes
 * and file name, so these columns can be handled apart from the rest of the row.
 */
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Supplies.Core.Models.Diagonismoi;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models
{
    [Table("Diagonismos")]
    public class ProtogenesAitimaFile
    {
        public ProtogenesAitimaFile()
        {

        }
        [Key]
        [Column("DiagonismosID")]
        public int Id { get; set; }

        [Column("ProtogenesAitimaFile")]
        public byte[]? Data { get; set; }

        [Column("ProtogenesAitimaFileName")]
        public string? FileName { get; set; }

        /// <summary>
        /// The key doubles as the foreign key, giving a one-to-one link to the Diagonismos with the
        /// same id.
        /// </summary>
        [ForeignKey(nameof(Id))]
        public Diagonismos? Protogenes { get; set; }
    }
}
