/*
 * Extends the employee list row with read-only properties that re-expose existing values under
 * TaldevelExportExcel attributes, each with a Greek header and an Order number.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class EapErgazomenosListExcelDto : YpologismosMisthodosiasErgazomenosListDto
{
    [TaldevelExportExcel(Perigafi = "ΕΑΠ Αρ.Υποβολής", Order = 80)]
    public string ArcheioEapPerigrafiExcel => ArcheioEapPerigrafi;
    
    /// <summary>
    /// Order is 55 here even though this property is declared after the 80 column, so the attribute
    /// numbers, not declaration order, carry the sequence.
    /// </summary>
    [TaldevelExportExcel(Perigafi = "Είδος Μισθοδοσίας", Order = 55)]
    public string EidosMisthodosiasExcel => YpologismosMisthodosiasEidosMisthodosiasPerigrafi;
    
    [TaldevelExportExcel(Perigafi = "Α' 15ημ.", Order = 150)]
    public decimal EapPliroteoA15Excel => EapPliroteoA15;
    
    [TaldevelExportExcel(Perigafi = "Β' 15ημ.", Order = 160)]
    public decimal EapPliroteoB15Excel => EapPliroteoB15;
}
