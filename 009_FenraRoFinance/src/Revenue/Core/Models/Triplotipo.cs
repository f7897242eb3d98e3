/*
 * Maps a Triplotipo entity with a long key and implements IEntity<long>. Many properties carry
 * Column attributes because the property names differ from the column names, either in case or,
 * for KatigoriaOfeiletiId, in spelling. Scalar ids pair with navigations through ForeignKey
 * attributes, linking the row to SeiraTriplotipou, EidosParastatikouEsodon, Ofeileths,
 * GrammatioEispraksis, Ypalilos, EtosSynergasia, AforaTriplotipou and AitiologiaTriplotipou.
 * Eggrafes holds the child TriplotipoEggrafi rows. The two view objects are excluded from the
 * mapping, so loading a Triplotipo leaves them null until they are assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using FenraRo.Core.Domain;
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Revenue.Core.Models.DbViews;

namespace FenraRo.Finance.Revenue.Core.Models
{
    public class Triplotipo : IEntity<long>
    {

        [Column("ID")]
        [Key]
        public long Id { get; set; }

        /// <summary>
        /// SeiraId is non-nullable, so every row needs a SeiraTriplotipou. The same holds for
        /// XrisiId, EidosParastatikouId, AforaId and YpallilosId. AitiologiaId, OfeilethsId and
        /// GrammatioId are nullable, so their links are optional.
        /// </summary>
        [Column("SeiraID")]
        public int SeiraId { get; set; }

        public int ArithmosTriplotipou { get; set; }
        public DateTime HmerominiaEkdosis { get; set; }

        [Column("XrisiID")]
        public int XrisiId { get; set; }



        [Column("EidosParastatikouID")]
        public int EidosParastatikouId { get; set; }

        [Column("AforaID")]
        public int AforaId { get; set; }

        [Column("YpallilosID")]
        public int YpallilosId { get; set; }

        [Column("AitiologiaID")]
        public int? AitiologiaId { get; set; }


        public string Perigrafi { get; set; }

        public bool EinaiEgkyro { get; set; }
        public DateTime? HmerominiaMetabolis { get; set; }

        /// <summary>
        /// This holds only an id. No navigation property is declared for it, so the related row
        /// cannot be reached through this entity.
        /// </summary>
        [Column("AkyromenoTriplotipoID")]
        public long? AkyromenoTriplotipoId { get; set; }

        [Column("OfeilethsID")]
        public long? OfeilethsId { get; set; }
        public string Kodikos { get; set; }
        public string AFM { get; set; }
        public string XoraAfm { get; set; }

        /// <summary>
        /// Marked Computed, so the database produces this value. The mapping reads it back after
        /// inserts and updates and never writes what is set here.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public string ComputedAfm { get; set; }
        public string DOY { get; set; }
        public string Eponymia { get; set; }

        public string Eponymo { get; set; }
        public string Onoma { get; set; }
        public string Patronymo { get; set; }

        public string Mitronymo { get; set; }

        public string Epaggelma { get; set; }
        public string Odos { get; set; }
        public string Arithmos { get; set; }

        public string Poli { get; set; }

        public string TaxidromikosKodikos { get; set; }

        public string Nomos { get; set; }

        public string Fax { get; set; }
        public string Tilefono { get; set; }

        [Column("GrammatioID")]
        public long? GrammatioId { get; set; }


        /// <summary>
        /// Unlike GrammatioId just above, this id has no Column attribute or navigation. It maps by
        /// its own name and loads nothing related.
        /// </summary>
        public long? ApoGrammatioID { get; set; }


        /// <summary>
        /// The property and the column are spelled differently here, so renaming either side means
        /// keeping this attribute in step.
        /// </summary>
        [Column("KathgoriaOfeilethID")]
        public int? KatigoriaOfeiletiId { get; set; }

        public DateTime? OraEkdosis { get; set; }
        public short? TroposEispraxhsTriplID { get; set; }
        public DateTime? HmApostolis { get; set; }

        public int? EidosAxiografouID { get; set; }
        public string AxiografoArithmos { get; set; }
        public string AxiografoEkdotis { get; set; }
        public int? AxiografoTrapezaID { get; set; }
        public DateTime? AxiografoHmEkdosis { get; set; }
        public DateTime? AxiografoHmExoflisis { get; set; }
        public int? TrapezikosLogariasmosID { get; set; }
        public string TrapezikosLogariasmosArithmos { get; set; }
        public string TrapezikosLogariasmosTrapeza { get; set; }

        public DateTime? PistosiHmKatathesis { get; set; }
        public int? ApofasiPropliromisID { get; set; }
        public DateTime? HmerominiaApostolis { get; set; }
        public int? FPAMonth { get; set; }
        public int? TroposPliromisID { get; set; }
        public string ToposFortosisPerigrafi { get; set; }
        public string ToposProorismouPerigrafi { get; set; }
        public bool? KEPYO { get; set; }
        public bool? KEPYO_Sigkentrotika { get; set; }
        public int? EkxorisiID { get; set; }
        public long? IDProigoumenisXrisis { get; set; }
        public DateTime? HmerominiaProtisEkdosisParastatikou { get; set; }
        public int? ApoDeltioApostolisID { get; set; }
        public bool? isProkatavoliEnarxis { get; set; }
        public bool? isEkxorisiEnarxis { get; set; }

        public long? MyDataInvoiceMark { get; set; }

        /// <summary>
        /// MaxLength limits this string to 100 characters and MyDataInvoiceType to 10.
        /// DataAnnotations validation checks these limits, and schema generation uses them as the
        /// column size.
        /// </summary>
        [MaxLength(100)]
        public string MyDataInvoiceUID { get; set; }
        public string MyDataQRCode { get; set; }
        public string TelosTag { get; set; }

        [MaxLength(10)]
        public string MyDataInvoiceType { get; set; }
        public string UniqueKeyCustomPart { get; set; }
        public string MyDataAuthenticationCode { get; set; }
        public string eInvoiceParoxos { get; set; }
        public string eInvoiceUrlParoxou { get; set; }
        public short? MyDataPaymentMethod { get; set; }

        public DateTime? HmerominiaYpoxreosisExoflisis { get; set; }

        public string MyDataInvoiceTypeUbl { get; set; }
        public short? eInvoicePublishType { get; set; }

        public short? eInvoiceBudgetType { get; set; }
        public string eInvoiceBudgetIdentifier { get; set; }
        public string eInvoiceContractingAuthorityID { get; set; }
        public string eInvoiceContractIdentifier { get; set; }
        public string eInvoiceProcessId { get; set; }
        public short? eInvoiceUploadStatus { get; set; }
        public string eInvoiceAda { get; set; }
        public string eInvoiceAdam { get; set; }
        public string eInvoiceEnarithmosPde { get; set; }
        public string eInvoiceOroiPliromis { get; set; }
        public long? XreostikoTriplotipoID { get; set; }

        [ForeignKey("SeiraId")]
        public SeiraTriplotipou Seira { get; set; }
        [ForeignKey("EidosParastatikouId")]
        public EidosParastatikouEsodon EidosParastatikou { get; set; }

        [ForeignKey("OfeilethsId")]
        public Ofeileths Ofeileths { get; set; }

        [ForeignKey("GrammatioId")]
        public GrammatioEispraksis Grammatio { get; set; }

        [ForeignKey("YpallilosId")]
        public Ypalilos Ypalilos { get; set; }

        [ForeignKey("XrisiId")]
        public EtosSynergasia EtosSynergasia { get; set; }

        /// <summary>
        /// NotMapped keeps this property and Eispraxthen out of the database mapping, so a loaded
        /// Triplotipo has them null until code assigns them.
        /// </summary>
        [NotMapped]
        public TriplotipoSeiraAAView SeiraAA { get; set; }

        [NotMapped]
        public TriplotipoEispraxthenView Eispraxthen { get; set; }

        [ForeignKey("AforaId")]
        public AforaTriplotipou Afora { get; set; }

        [ForeignKey("AitiologiaId")]
        public AitiologiaTriplotipou Aitiologia { get; set; }

        /// <summary>
        /// InverseProperty pairs this list with the Triplotipo navigation on TriplotipoEggrafi. The
        /// list starts empty rather than null, so rows can be added to a new instance directly.
        /// </summary>
        [InverseProperty("Triplotipo")]
        public List<TriplotipoEggrafi> Eggrafes { get; set; } = new List<TriplotipoEggrafi>();



        public bool IsTransient()
        {
            return true;
        }
    }
}
