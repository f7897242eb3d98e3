/*
 * Detail, list and bulk-insert response shapes for AxiologisiErgazomenos. The list DTO inherits
 * every detail field, including the ErgazomenosId and AxiologisiId keys. It adds flat columns
 * prefixed Axiologisi and Ergazomenos, so a grid row needs no further lookups.
 * CreateAxiologisiErgazomenosMassResponce reports only RowsInserted.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class AxiologisiErgazomenosDetailDto : EntityDto<int>
    {
        public bool EcheiPaeiYpiresiasko { get; set; }
        public decimal SinolikiVathmologia { get; set; }
        public string Scholia { get; set; }

        public int ErgazomenosId { get; set; }
        public int AxiologisiId { get; set; }
    }

    public class CreateAxiologisiErgazomenosMassResponce
    {
        public int RowsInserted { get; set; }
    }

    public class AxiologisiErgazomenosListDto : AxiologisiErgazomenosDetailDto
    {
        public string AxiologisiPerigrafi { get; set; }
        public int AxiologisiEtosAfora { get; set; }

        public string ErgazomenosKodikos { get; set; }
        public string ErgazomenosAfm { get; set; }
        public string ErgazomenosEponimo { get; set; }
        public string ErgazomenosOnoma { get; set; }
        public string ErgazomenosOnomaPatros { get; set; }
    }
}
