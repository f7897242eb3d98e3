/*
 * Maps one line of a Diagonismos in the DiagonismosEggrafi table; the line must belong to a
 * Diagonismos through DiagonismosId. Alongside its quantity and value columns, it reaches
 * StoixeiaKimdis by sharing its own key. It reaches AitisiEad and KaDapanon through the
 * StoixeiaDesmefsis join rows.
 */
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Diagonismoi
{
    [Table("DiagonismosEggrafi")]
    public class DiagonismosEggrafi
    {
        [Key]
        [Column("ID")]
        public int Id { get; set; }

        [Column("DiagonismosID")]
        public int DiagonismosId { get; set; }

        public string? EidosPerigrafi { get; set; }

        public string? MM { get; set; }

        public decimal? Posotita { get; set; }

        public int? AA { get; set; }

        [Column("ProionID")]
        public int? ProionId { get; set; }

        public string? Omada { get; set; }

        public string? Tmima { get; set; }

        public decimal? Axia { get; set; }

        [Column("AxiaFPA")]
        public decimal? AxiaFpa { get; set; }

        [Column("FPA")]
        public decimal? Fpa { get; set; }

        public decimal? KathariAxia { get; set; }

        [Column("SinolikiAxiaMeFPA")]
        public decimal? SinolikiAxiaMeFpa { get; set; }

        /// <summary>
        /// The property spelling differs from the XarakthrismosEidousID column, and no navigation
        /// is declared for it.
        /// </summary>
        [Column("XarakthrismosEidousID")]
        public int? XaraktirismosEidousId { get; set; }

        [Column("CPVCode")]
        public string CpvCode { get; set; }

        [Column("ErgasiaTypeID")]
        public int? ErgasiaTypeId { get; set; }

        [ForeignKey("DiagonismosId")]
        public Diagonismos Diagonismos { get; set; }

        /// <summary>
        /// The foreign key is this row's own Id, so the StoixeiaKimdis row must carry the same key
        /// value as the line it describes.
        /// </summary>
        [ForeignKey("Id")]
        public StoixeiaKimdis? StoixeiaKimdis { get; set; }

        /// <summary>
        /// Starts empty and is paired with DiagonismosEggrafi_AitisiEad.DiagonismosEggrafi.
        /// </summary>
        [InverseProperty("DiagonismosEggrafi")]
        public IList<DiagonismosEggrafi_AitisiEad> StoixeiaDesmefsis { get; set; } = new List<DiagonismosEggrafi_AitisiEad>();
    }
}
