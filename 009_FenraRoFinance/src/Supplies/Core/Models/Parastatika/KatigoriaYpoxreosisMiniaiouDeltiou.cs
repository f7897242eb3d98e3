/*
 * Maps table MinDeltio_KatigoriaYpoxreosis, keyed by column ID; Parastatiko carries a nullable
 * MinDeltio_KatigoriaYpoxreosisID of matching name.
 */
namespace FenraRo.Finance.Supplies.Core.Models.Parastatika
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("MinDeltio_KatigoriaYpoxreosis")]
    public class KatigoriaYpoxreosisMiniaiouDeltiou
    {
        [Column("ID")]
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }

        public string Perigrafi { get; set; }


        /// <summary>
        /// Computed columns are filled by the database. The mapper leaves them out of inserts and
        /// updates and reads them back, so values set here are not saved.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public Nullable<System.DateTime> CreatedOn { get; set; }

        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public string CreatedBy { get; set; }

    }
}
