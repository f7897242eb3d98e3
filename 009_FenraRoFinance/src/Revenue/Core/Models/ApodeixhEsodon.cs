/*
 * Maps one row of the ApodeixeisEsodon table for Entity Framework. Its child rows sit in two
 * collections: ApodeixhEsodonEggrafh rows in Eggrafes and Oikothen rows in ApoOikothen, and both
 * link back through a navigation named Apodeixh. Besides the OfeilethsId foreign key, the row has
 * its own Ofeileths* text columns, which are separate from the referenced Ofeileths row. The
 * database computes two of the properties, and two others are never persisted.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using FenraRo.Core.Domain;
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using FenraRo.Finance.Revenue.Core.Models.DbViews;

namespace FenraRo.Finance.Revenue.Core.Models;

[Table("ApodeixeisEsodon")]
public class ApodeixhEsodon : IEntity<int>
{
    /// <summary>
    /// Both collections start empty, so child rows can be added to a new instance before it is
    /// saved.
    /// </summary>
    public ApodeixhEsodon()
    {
        Eggrafes = new List<ApodeixhEsodonEggrafh>();
        ApoOikothen = new List<Oikothen>();
    }

    /// <summary>
    /// Property Id maps to column ApodeixhID, and ApodeixhEsodonEggrafh points back at that same
    /// column through its ApodeixhId property.
    /// </summary>
    [Key]
    [Column("ApodeixhID")]
    public int Id { get; set; }

    public DateTime HmeromhniaEkdosis { get; set; }
    public DateTime? HmerominiaApodosis { get; set; }

    /// <summary>
    /// SeiraID is nullable, so the Seira relationship below is optional. EtosXrisisID, YpalilosID
    /// and TroposEispraxhsID are non-nullable, so their relationships are required.
    /// </summary>
    public int? SeiraID { get; set; }

    public int AA { get; set; }
    public string? Aitiologia { get; set; }

    public int EidosApodeixhsID { get; set; }

    public int YpalilosID { get; set; }

    public short TroposEispraxhsID { get; set; }

    public int EtosXrisisID { get; set; }

    [Column("OfeilethsID")]
    public long OfeilethsId { get; set; }

    public string? OfeilethsEponymia { get; set; }

    public string? OfeilethsOnoma { get; set; }

    public string? OfeilethsEponymo { get; set; }

    public string? OfeilethsAFM { get; set; }

    public string OfeilethsXoraAfm { get; set; }

    /// <summary>
    /// The database computes this value. EF leaves it out of inserts and updates and reads it back
    /// after saving, so a value assigned in code is not stored.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public string ComputedAfm { get; set; }

    public string? OfeilethsDOY { get; set; }

    public string? OfeilethsEpaggelma { get; set; }

    public string? OfeilethsTilefono { get; set; }

    public string OfeilethsFax { get; set; }

    public string? OfeilethsKodikos { get; set; }

    public string? OfeilethsOdos { get; set; }

    public string? OfeilethsPoli { get; set; }

    public string OfeilethsTK { get; set; }

    public string? OfeilethsArithmos { get; set; }

    public bool EinaiEgkyro { get; set; }

    public long? AkyromeniApodeixhID { get; set; }

    public DateTime? HmeromhniaMetabolhs { get; set; }

    public DateTime? HmerominiaYpologismouProsafksis { get; set; }

    public long? GrammatioID { get; set; }

    public string Sxolia { get; set; }

    public string? PistosiTrapeza { get; set; }

    public string? PistosiArithmos { get; set; }

    public string? PistosiAAKinisis { get; set; }

    public string? AitiologiaAkirosis { get; set; }

    public int? EidosAxiografouID { get; set; }

    public string? AxiografoEkdotis { get; set; }

    public string? AxiografoArithmos { get; set; }

    public int? AxiografoTrapezaID { get; set; }

    public DateTime? AxiografoHmEkdosis { get; set; }

    public DateTime? AxiografoHmExoflisis { get; set; }

    public decimal? PosostoPromithias { get; set; }

    public string? CreatedBy { get; set; }

    /// <summary>
    /// The database computes this value in the same way as ComputedAfm, so setting it in code has
    /// no effect on the stored row.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public DateTime? CreatedOn { get; set; }

    [MaxLength(4)]
    public string? DiasService { get; set; }

    [MaxLength(50)]
    public string? DiasTxnId { get; set; }

    [Column("TrapezikosLogariasmosID")]
    public int? TrapezikosLogariasmosId { get; set; }

    // -- MyData fields --
    [Column("isPos")]
    public bool? IsPos { get; set; }

    public long? MyDataInvoiceMark { get; set; }

    [MaxLength(100)]
    public string? MyDataInvoiceUID { get; set; }

    public string? MyDataQRCode { get; set; }

    [MaxLength(10)]
    public string? MyDataInvoiceType { get; set; }

    public bool? SendToMyDATA { get; set; }

    /// <summary>
    /// Each ForeignKey attribute names its key property as a string. Renaming EtosXrisisID,
    /// SeiraID, OfeilethsId or the other referenced properties without updating these strings
    /// breaks the mapping.
    /// </summary>
    [ForeignKey("EtosXrisisID")]
    public EtosSynergasia EtosSynergasia { get; set; }

    [ForeignKey("SeiraID")]
    public SeiraApodeixhsEsodon Seira { get; set; }

    [ForeignKey("OfeilethsId")]
    public Ofeileths Ofeileths { get; set; }

    [ForeignKey("TrapezikosLogariasmosId")]
    public TrapezikosLogariasmos TrapezikosLogariasmos { get; set; }

    [ForeignKey("YpalilosID")]
    public Ypalilos Ypalilos { get; set; }

    [ForeignKey("GrammatioID")]
    public GrammatioEispraksis Grammatio { get; set; }

    [InverseProperty("Apodeixh")]
    public ICollection<ApodeixhEsodonEggrafh> Eggrafes { get; set; }

    [InverseProperty("Apodeixh")]
    public ICollection<Oikothen> ApoOikothen { get; set; }

    /// <summary>
    /// This property is kept only in memory and is never saved or loaded, so it is null on
    /// instances read from the database unless code sets it.
    /// </summary>
    [NotMapped]
    public int? UserId { get; set; }

    [ForeignKey("TroposEispraxhsID")]
    public TroposEispraxhsEsodon TroposEispraxhsEsodon { get; set; }

    /// <summary>
    /// Like UserId, this property is not mapped and has to be filled by code.
    /// </summary>
    [NotMapped]
    public ApodeixhEsodonSeiraAAView SeiraAA { get; set; }

    /// <summary>
    /// Returns true without looking at Id or any other field.
    /// </summary>
    public bool IsTransient()
    {
        return true;
    }
}
