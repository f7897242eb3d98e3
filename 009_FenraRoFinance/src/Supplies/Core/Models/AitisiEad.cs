/*
 * Entity mapping for a row of AithseisEAD. It links a request to its year, an optional department,
 * an optional source Diagonismos and one EadDetails row. The Eggrafes collection is the inverse
 * side of DiagonismosEggrafi_AitisiEad.Aitisi. It starts as an empty list, so a new instance holds
 * an empty list rather than null.
 */
using FenraRo.Core.Domain;
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Supplies.Core.Enums;
using FenraRo.Finance.Supplies.Core.Models.Diagonismoi;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models
{
    [Table("AithseisEAD")]
    public class AitisiEad: IEntity<int>
    {
        [Key]
        [Column("AithshID")]
        public int Id { get; set; }

        public string? Aitiologia { get; set; }

        public int AA { get; set; }

        /// <summary>
        /// Mapped to column EtosXrisisID and non-nullable, so every request carries a year id.
        /// </summary>
        [Column("EtosXrisisID")]
        public int EtosId { get; set; }

        [Column("TmimaID")]
        public int? TmimaId { get; set; }

        /// <summary>
        /// Nullable, so a request may exist without any source Diagonismos.
        /// </summary>
        [Column("SourceDiagonismosID")]
        public int? SourceDiagonismosID { get; set; }

        public DateTime? HmeromhniaAithshs { get; set; }
        public DateTime? HmerominiaPromitheias { get; set; }
        // Belongs to one Diagonismos.
        [ForeignKey(nameof(SourceDiagonismosID))]
        public Diagonismos? SourceProtogenes { get; set; }

        /// <summary>
        /// Non-nullable foreign key, unlike SourceDiagonismosID, so each request points at an
        /// EadDetails row.
        /// </summary>
        public int EadDetailId { get; set; }

        [ForeignKey(nameof(EadDetailId))]
        public EadDetails? EadDetails { get; set; }

        // One aitisi has one or more eggrafes
        [InverseProperty(nameof(DiagonismosEggrafi_AitisiEad.Aitisi))]
        public IList<DiagonismosEggrafi_AitisiEad> Eggrafes { get; set; } = new List<DiagonismosEggrafi_AitisiEad>();

        public bool IsTransient()
        {
            return true;
        }
    }
}
