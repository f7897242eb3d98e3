/*
 * Maps a table to a class holding an id read from TyposID and a description read from Perigrafh.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Warehouse.Core.Models.Db
{
    [Table("TyposEidosDeltiouApostolιs")]
    public class TyposEidousDeltiouApothikis
    {
        [Key]
        [Column("TyposID")]
        public int Id { get; set; }

        [Column("Perigrafh")]
        public string Perigrafi { get; set; }
    }
}
