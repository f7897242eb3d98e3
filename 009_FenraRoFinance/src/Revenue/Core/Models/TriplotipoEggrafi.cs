/*
 * Maps one row of the TriplotipoEggrafes table, tied to a Triplotipo through TriplotipoId and
 * carrying amounts, discount fields, a Proion link, MyData fields and TelosID1–3. It also
 * implements IPosaParastatikou and IPosaParastatikouWithEktposi through explicit members. Each of
 * those members reads and writes one of the mapped properties below and holds no state of its own,
 * so code working through the interfaces changes the stored values directly. KA, Triplotipo and
 * Proion are navigations over KaEsodonId, TriplotipoId and ProionId. Krathseis gathers the
 * KrathshParastatikou rows that point back at this row.
 */
using FenraRo.Finance.Core.Abstractions.Parastatika;
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using FenraRo.Finance.Supplies.Core.Models.Parastatika;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;

namespace FenraRo.Finance.Revenue.Core.Models
{
    [Table("TriplotipoEggrafes")]
    public class TriplotipoEggrafi : IPosaParastatikouWithEktposi
    {
        [Column("ID")]
        [Key]
        public long Id { get; set; }

        [Column("TriplotipoID")]
        public long TriplotipoId { get; set; }
        public decimal Poso { get; set; }
        public decimal SinolikoPoso { get; set; }

        [Column("EidosXreosisID")]
        public short EidosXreosisId { get; set; }

        [Column("XreosiID")]
        public long? XreosiId { get; set; }

        /// <summary>
        /// Stored in column KAID, but the KA navigation below names this property as its foreign
        /// key, so both must refer to the same KaEsodon.
        /// </summary>
        [Column("KAID")]
        public long KaEsodonId { get; set; }
        public string? Perigrafi { get; set; }

        [Column("PosostoFPA")]
        public decimal PosostoFpa { get; set; }
        public decimal PosoFPA { get; set; }

        [Column("GenLogID")]
        public long? GenLogId { get; set; }

        [Column("ProionID")]
        public int? ProionId { get; set; }

        public string? MM { get; set; }

        [Column("Axia")]
        public decimal? Axia { get; set; }

        public string? Kodikos { get; set; }
        public decimal Posotita { get; set; }

        [Column("AxiaProEkptosis")]
        public decimal AxiaProEkptosis { get; set; }
        public decimal EkptosiEpiTisEkato { get; set; }

        [Column("EkptosiPoso")]
        public decimal EkptosiPoso { get; set; }

        [Column("XarakthrismosEidousID")]
        public int? XarakthrismosEidousId { get; set; }
        public int? EkxorisiEggrafiID { get; set; }
        public long? EkxorisiOfeilethID { get; set; }
        public long? IDProigoumenisXrisis { get; set; }
        public int? EkxorisiEidosXreosisId { get; set; }
        public Guid? EkxorisiTransactionID { get; set; }
        public bool? KEPYO_LianikesSynallages { get; set; }
        public long? AutoCreatedByXKEID { get; set; }

        public decimal? FPABibliou { get; set; }

        public int? MyDataVatCategory { get; set; }

        [MaxLength(50)]
        public string? MyDataVatExemptionCategory { get; set; }

        [MaxLength(50)]
        public string? MyDataClassificationCategory { get; set; }
        [MaxLength(50)]
        public string? MyDataClassificationType { get; set; }
        public string? MyDataVatCategoryUbl { get; set; }
        public short? MyDataMeasurementUnit { get; set; }
        public string? MyDataMeasurementUnitUbl { get; set; }

        [ForeignKey(nameof(KaEsodonId))]
        public KaEsodon? KA { get; set; }

        [ForeignKey(nameof(TriplotipoId))]
        public Triplotipo? Triplotipo { get; set; }

        [ForeignKey("ProionId")]
        public Proion? Proion { get; set; }

        public long? TelosID1 { get; set; }

        public long? TelosID2 { get; set; }

        public long? TelosID3 { get; set; }

        /// <summary>
        /// Explicit interface members are reachable only through an interface-typed reference;
        /// EkptosiPososto forwards to EkptosiEpiTisEkato.
        /// </summary>
        [NotMapped]
        decimal IPosaParastatikouWithEktposi.EkptosiPososto { get => this.EkptosiEpiTisEkato; set => this.EkptosiEpiTisEkato = value; }
        [NotMapped]
        decimal IPosaParastatikou.KathariAxia { get => this.Poso; set => this.Poso = value; }
        /// <summary>
        /// The interface's FPA maps to PosostoFpa, while AxiaFPA on the next member maps to
        /// PosoFPA, not the other way round.
        /// </summary>
        [NotMapped]
        decimal IPosaParastatikou.FPA { get => this.PosostoFpa; set => this.PosostoFpa = value; }
        [NotMapped]
        decimal IPosaParastatikou.AxiaFPA { get => this.PosoFPA; set => this.PosoFPA = value; }
        [NotMapped]
        decimal IPosaParastatikou.SinolikiAxiaMeFPA { get => this.SinolikoPoso; set => this.SinolikoPoso = value; }
        /// <summary>
        /// The Axia column is nullable, so a null reads as 0 through the interface; any write
        /// through it stores a non-null value, so reading and writing back turns null into 0.
        /// </summary>
        decimal IPosaParastatikou.Axia { get => this.Axia ?? 0; set => this.Axia = value; }

        /// <summary>
        /// nameof on the class gives "TriplotipoEggrafi", so the inverse side is a property of that
        /// name on KrathshParastatikou; the list starts empty, never null on new instances.
        /// </summary>
        [InverseProperty(nameof(FenraRo.Finance.Revenue.Core.Models.TriplotipoEggrafi))]
        public IList<KrathshParastatikou> Krathseis { get; set; } = new List<KrathshParastatikou>();

    }
}
