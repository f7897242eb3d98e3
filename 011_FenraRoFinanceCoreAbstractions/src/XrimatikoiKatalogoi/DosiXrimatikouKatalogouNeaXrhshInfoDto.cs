/*
 * Info record for a Dosi. XrisiId, DosiIdProigoumenisXrisis, DosiId, XrimatikosKatalogosEggrafiID
 * and XrimatikosKatalogosID are non-nullable and default to 0. TriplotipoId, KAID, the AA numbers
 * and the text fields are optional.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;

public class DosiXrimatikouKatalogouNeaXrhshInfoDto
{
    public int XrisiId { get; set; }
    public long? TriplotipoId { get; set; }
    public long DosiIdProigoumenisXrisis { get; set; }
    public long DosiId { get; set; }
    public long XrimatikosKatalogosEggrafiID { get; set; }
    public long XrimatikosKatalogosID { get; set; }
    public long? KAID { get; set; }
    public int? AADosis { get; set; }
    public int? AAXrisisEggrafisKatalogou { get; set; }
    public int? AAKatalogou { get; set; }
    public string? AnagnoristikoKatalogou { get; set; }
    public string? AnagnoristikoEggrafisKatalogou { get; set; }
    public string? AnagnoristikoDosis { get; set; }
    public string? StoicheiaKatalogou { get; set; }
}
