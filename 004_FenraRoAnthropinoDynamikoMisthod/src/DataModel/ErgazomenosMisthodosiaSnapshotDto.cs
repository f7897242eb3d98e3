/*
 * Employee snapshot extended with a payroll group and a template. Only the two description
 * properties carry export attributes; the ids carry none.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class ErgazomenosMisthodosiaSnapshotDto : ErgazomenosSnapshotDto
    {
        public int? OmadaYpologismouMisthodosiasId { get; set; }

        /// <summary>
        /// The attribute gives the Excel header and an Order value; both attributed properties in
        /// this class use 620.
        /// </summary>
        [TaldevelExportExcelAttribute(Perigafi = "Ομάδα Μισθοδοσίας", Order = 620)]
        public string OmadaYpologismouMisthodosias { get; set; }
        
        public int? ProtypoMisthodosiasId { get; set; }

        [TaldevelExportExcelAttribute(Perigafi = "Πρότυπο Μισθοδοσίας", Order = 620)]
        public string ProtypoMisthodosiasPerigrafi { get; set; }
    }
}
