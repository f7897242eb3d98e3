/*
 * Entity for the Synalasomenoi table, holding one contractor's identity, tax number, address,
 * contact, bank and registration data. Most columns are nullable. Afm and SynalasomenosKodikos are
 * its only non-nullable strings, and SynalasomenosKrathshs is its only non-nullable bool. Five
 * optional foreign keys link the row to the Doy, Epaggelma, Trapeza, KathgoriaPromithefti and
 * EidosForeaGenikisKivernisis lookups.
 */
using FenraRo.Finance.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models
{
    [Table("Synalasomenoi")]
    public class Synalasomenos
    {
        /// <summary>
        /// Parameterless constructor with an empty body; it sets no defaults.
        /// </summary>
        public Synalasomenos()
        {
        }
        /// <summary>
        /// No Column attribute, so the key column takes the property name SynalasomenosID.
        /// </summary>
        [Key]
        public int SynalasomenosID { get; set; }
        [Column("DOYID")]
        public int? DoyId { get; set; }
        public string? Onoma { get; set; }
        public string? Eponimo { get; set; }
        public string? Eponymia { get; set; }
        [Column("EpaggelmaID")]
        public int? EpaggelmaId { get; set; }
        /// <summary>
        /// Declared without a question mark while nullable annotations are in use, so EF treats the
        /// AFM column as required.
        /// </summary>
        [Column("AFM")]
        public string Afm { get; set; }
        public string? Telephone { get; set; }
        public string? Fax { get; set; }
        /// <summary>
        /// Also non-nullable, so it is required in the same way as Afm.
        /// </summary>
        public string SynalasomenosKodikos { get; set; }
        public string? Odos { get; set; }
        public string? Numero { get; set; }
        public string? Poli { get; set; }
        public string? TK { get; set; }
        public DateTime? HmerominiaMetabolhs { get; set; }
        /// <summary>
        /// The attribute keeps the exact column name, which starts with a lower-case letter.
        /// </summary>
        [Column("synalasomenosKrathshs")]
        public bool SynalasomenosKrathshs { get; set; }
        [Column("KathgoriaPromitheftiID")]
        public int? KathgoriaPromitheftiId { get; set; }
        public bool? KEPYO { get; set; }
        public string? KodikosPromithefti { get; set; }
        public DateTime? HmeromhniaEggrafhs { get; set; }
        public string? Patronymo { get; set; }
        public string? ArithmosTaftotitas { get; set; }
        public DateTime? HmeromhniaLixisForologikisEnimer { get; set; }
        public DateTime? HmeromhniaLixisAsfalistikisEnimer { get; set; }
        [Column("TrapezaID")]
        public int? TrapezaId { get; set; }
        public string? TrapezaArithmos { get; set; }
        public string? Sxolia { get; set; }
        public string? Ekxorisi { get; set; }
        /// <summary>
        /// Holds a string even though the column name ends in ID.
        /// </summary>
        [Column("KalikratisID")]
        public string? KalikratisId { get; set; }
        public string? KalikratisSource { get; set; }
        public string? KalikratisCompany { get; set; }
        public string? KalikratisOrganismos { get; set; }
        [Column("isGenikiKivernisi")]
        public bool? IsGenikiKivernisi { get; set; }
        [Column("EidosForeaGenikisKivernisisID")]
        public int? EidosForeaGenikisKivernisisId { get; set; }
        [Column("OldDOYPerigrafi")]
        public string? OldDoyPerigrafi { get; set; }
        public string? IBAN { get; set; }
        public string? Email { get; set; }
        public bool? CAS { get; set; }
        public string? AMKA { get; set; }
        public string? SkipAfmDiavgeia { get; set; }

        /// <summary>
        /// These foreign keys are named by string literals rather than nameof, so renaming an id
        /// property will not update them.
        /// </summary>
        [ForeignKey("DoyId")]
        public Doy? Doy { get; set; }
        [ForeignKey("EpaggelmaId")]
        public Epaggelma? Epaggelma { get; set; }
        [ForeignKey("TrapezaId")]
        public Trapeza? Trapeza { get; set; }
        [ForeignKey("KathgoriaPromitheftiId")]
        public KathgoriaPromithefti? KathgoriaPromithefti { get; set; }
        [ForeignKey("EidosForeaGenikisKivernisisId")]
        public EidosForeaGenikisKivernisis? EidosForeaGenikisKivernisis { get; set; }

    }
}
