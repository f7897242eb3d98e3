/*
 * Entity for one expense under a ProegkrisiApofasi. It is identified both by an int Id and by a
 * Guid UID, and it keeps its KA code as a string.
 */
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models
{
    public class ProegkrisiDapani
    {
        [Key]
        [Column("ID")]
        public int Id { get; set; }
        public string PerigrafiDapanis { get; set; }
        public string KA { get; set; }
        /// <summary>
        /// Non-nullable foreign key, so every expense belongs to exactly one decision.
        /// </summary>
        public int ProegkrisiApofasiID { get; set; }
        public Guid UID { get; set; }

        [ForeignKey(nameof(ProegkrisiApofasiID))]
        public ProegkrisiApofasi ProegkrisiApofasi { get; set; }
    }
}
