/*
 * Extends the list row with an employee record that the export places at Order 0.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class YpologismosProsopikouErgazomenosExportExcel : YpologismosProsopikouErgazomenosListDto
{
    [TaldevelExportExcel(Order = 0)]
    public ErgazomenosExportExcel Ergazomenos { get; set; }
}
