/*
 * Maps the MerosMerousParastatikou table, where each row ties one ApodeixiExodon (through
 * ApodeixhId) to one MerosParastatikou and records the amount Plirothen. Both of those keys are
 * non-nullable, so every row needs both parents. The bank account and PliroteoAxiografo links are
 * optional.
 */
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Supplies.Core.Models.XEP;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Apodeixeis
{

    [Table("MerosMerousParastatikou")]
    public class MerosMerousParastatikou
    {
        [Key]
        [Column("MerosMerousParastatikouID")]
        public int Id { get; set; }

        [Column("MerosParastatikouID")]
        public int MerosParastatikouId { get; set; }

        [Column("ApodeixhID")]
        public int ApodeixhId { get; set; }

        public decimal Plirothen { get; set; }

        /// <summary>
        /// Unlike the other optional ids, this one has no navigation property, so it stays a bare
        /// value.
        /// </summary>
        [Column("TroposPliromhsID")]
        public int? TroposPliromhsId { get; set; }

        [Column("TrapezikosLogariasmosID")]
        public int? TrapezikosLogariasmosId { get; set; }

        [Column("PliroteoAxiografoID")]
        public int? PliroteoAxiografoId { get; set; }

        [Column("IsKrathseis")]
        public bool? IsKrathseis { get; set; }

        /// <summary>
        /// The other side of ApodeixiExodon.Eggrafes, which names this property in its
        /// InverseProperty attribute.
        /// </summary>
        [ForeignKey("ApodeixhId")]
        public ApodeixiExodon? ApodeixiExodon { get; set; }

        [ForeignKey("MerosParastatikouId")]
        public MerosParastatikou? MerosParastatikou { get; set; }

        [ForeignKey("PliroteoAxiografoId")]
        public PliroteoAxiografo? PliroteoAxiografo { get; set; }

        [ForeignKey("TrapezikosLogariasmosId")]
        public TrapezikosLogariasmos? TrapezikosLogariasmos { get; set; }
    }
}
