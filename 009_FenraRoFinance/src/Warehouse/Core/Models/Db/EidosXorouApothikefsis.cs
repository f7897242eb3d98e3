/*
 * Maps the EidosXorouApothikefsis table to a class holding only an id and a description, with the
 * description read from the Perigrafh column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Warehouse.Core.Models.Db
{
    [Table("EidosXorouApothikefsis")]
    public class EidosXorouApothikefsis
    {
        [Key]
        [Column("EidosXorouApothikefsisID")]
        public int Id { get; set; }

        [Column("Perigrafh")]
        public string Perigrafi { get; set; }
    }
}
