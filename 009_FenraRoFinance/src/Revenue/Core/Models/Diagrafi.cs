/*
 * Maps a row of the DiagrafesParagrafes table and holds its DiagrafiEggrafi child rows in
 * Eggrafes. Each child row points back to this row through DiagrafiId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models;

[Table("DiagrafesParagrafes")]
public class Diagrafi
{
    [Column("ID")]
    [Key]
    public long Id { get; set; }

    /// <summary>
    /// The property names differ from the column names here and on EtosId, which maps to column
    /// EtosXrisisID, so SQL must use the column names.
    /// </summary>
    [Column("AADiagrafis")]
    public int? AA { get; set; }

    public DateTime? HmerominiaDiagrafis { get; set; }

    public DateTime? HmeromhniaEisigisis { get; set; }

    public string? AAApofasis { get; set; }

    public DateTime? HmerominiaApofasis { get; set; }

    public string? Aitiologia { get; set; }

    /// <summary>
    /// This is nullable here, unlike the bool EinaiEgkyro on ApodeixhEsodon, so code reading it
    /// must handle null as a third state.
    /// </summary>
    public bool? EinaiEgkyro { get; set; }

    [Column("EidosDiagrafisID")]
    public short? EidosDiagrafisId { get; set; }

    [Column("EtosXrisisID")]
    public int EtosId { get; set; }

    public long? IDProigoumenisXrisis { get; set; }

    [Column("FPAMonth")]
    public int? FpaMonth { get; set; }

    public int? AutoCreatedByDiefkolinsiID { get; set; }

    public DateTime? HmerominiaAkyrosis { get; set; }

    public string? AitiologiaAkyrosis { get; set; }

    public int? EkxorisiID { get; set; }

    public long? AkyromeniEggrafiID { get; set; }

    public bool? isEnantiEnarxis { get; set; }

    public long? AutoCreatedByTriplotipoID { get; set; }

    public bool? KEPYO_byTrimina { get; set; }

    // -- MyData fields --
    public long? MyDataInvoiceMark { get; set; }

    public string? MyDataInvoiceUID { get; set; }

    public string? MyDataQRCode { get; set; }

    public bool IsOristikopoiimeno { get; set; }

    /// <summary>
    /// The list starts empty so rows can be added at once. No attribute pairs it with
    /// DiagrafiEggrafi.Diagrafi, so the pairing comes from EF conventions or model configuration.
    /// </summary>
    public List<DiagrafiEggrafi> Eggrafes { get; set; } = new();
}
