/*
 * Exposes selected list values again as read-only properties marked with TaldevelExportExcel,
 * giving each an Order and a Perigafi column label for Excel export.
 */
#nullable disable
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class YpologismosMisthodosiasErgazomenosListExcelDto : YpologismosMisthodosiasErgazomenosListDto
    {
        [TaldevelExportExcel(Order = 0, Perigafi = "Κατάσταση")]
        public KatastasiYpologismouErgazomenou KatastasiYpologismouErgazomenouExcel => KatastasiYpologismouErgazomenou;

        [TaldevelExportExcel(Order = 1, Perigafi = "Κωδικός")]
        public string KodikosExcel => Kodikos;

        /// <summary>
        /// Reads PigeEap under a different property name for the export column.
        /// </summary>
        [TaldevelExportExcel(Order = 80, Perigafi = "Ε.Α.Π.")]
        public bool EcheiEap => PigeEap;
    }
}
