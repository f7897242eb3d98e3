/*
 * Entity row for one payroll line of a DaykErgazomenos. It has enum-typed Typos and
 * ApodoxiKratisi, an optional EAP type code, a retroactive flag and an amount.
 */
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class DaykErgazomenosPayrollDto : Entity<int>
    {
        public DaykKatastasiPayrollTypos Typos { get; set; }
        public DaykKatastasiPayrollEidosStoicheiou ApodoxiKratisi { get; set; }
        public int? KodikosEAPTyposApodoxon { get; set; }
        public string ForeasEAP { get; set; }
        public bool AnadromikiDiafora { get; set; }
        public string PerigrafiStoicheiou { get; set; }
        public decimal Poso { get; set; }

        public int DaykErgazomenosId { get; set; }
    }
}
