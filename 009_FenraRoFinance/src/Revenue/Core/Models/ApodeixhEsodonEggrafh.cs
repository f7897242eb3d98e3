/*
 * Maps one row of ApodeixeisEsodonEggrafes that holds amounts, flags and references. It is tied to
 * its ApodeixhEsodon parent through ApodeixhId and to a KaEsodon row through the required KAID.
 */
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models;

[Table("ApodeixeisEsodonEggrafes")]
public class ApodeixhEsodonEggrafh
{
    [Key]
    [Column("EggrafiID")]
    public int Id { get; set; }

    public short? EidosXreosisID { get; set; }

    public long? XreosiID { get; set; }

    public string? ArithmosXreosis { get; set; }

    /// <summary>
    /// Poso, PosostoFPA, PosoFPA and SinolikoPoso are stored as given. Nothing in this class
    /// derives one from another or checks that they agree.
    /// </summary>
    public decimal Poso { get; set; }

    public decimal PosostoFPA { get; set; }

    public decimal PosoFPA { get; set; }

    public decimal SinolikoPoso { get; set; }

    public string Perigrafi { get; set; }

    public bool? isXartosimo { get; set; }
    public bool? isPagiomeniProsafksisi { get; set; }
    public bool? isEpitokio { get; set; }

    public long? SxetikiXreosiID { get; set; }

    public short? EidosSxetikisXreosis { get; set; }

    public bool? isUserCalculated { get; set; }
    public int? KratiseisEsodonVSKATableID { get; set; }

    public long KAID { get; set; }

    public int? DosiDiefkolinsisID { get; set; }
    public int? BankTransactionEntryId { get; set; }

    // -- MyData fields --
    public int? MyDataVatCategory { get; set; }

    [MaxLength(50)]
    public string? MyDataVatExemptionCategory { get; set; }

    [MaxLength(50)]
    public string? MyDataClassificationCategory { get; set; }

    [MaxLength(50)]
    public string? MyDataClassificationType { get; set; }

    [Column("ApodeixhID")]
    public int ApodeixhId { get; set; }

    /// <summary>
    /// The attribute uses nameof, so renaming ApodeixhId or KAID carries over to the mapping. This
    /// navigation pairs with the InverseProperty on ApodeixhEsodon.Eggrafes.
    /// </summary>
    [ForeignKey(nameof(ApodeixhId))]
    public ApodeixhEsodon Apodeixh { get; set; }

    [ForeignKey(nameof(KAID))]
    public KaEsodon KA { get; set; }
}
