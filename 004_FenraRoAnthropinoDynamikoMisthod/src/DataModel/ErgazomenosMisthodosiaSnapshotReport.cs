/*
 * Report form of the employee snapshot that adds optional payroll group and template ids with
 * their descriptions, with no export attributes.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class ErgazomenosMisthodosiaSnapshotReport : ErgazomenosSnapshotReport
    {
        public int? OmadaYpologismouMisthodosiasId { get; set; }
        public string OmadaYpologismouMisthodosias { get; set; }

        public int? ProtypoMisthodosiasId { get; set; }
        public string ProtypoMisthodosiasPerigrafi { get; set; }
    }
}
