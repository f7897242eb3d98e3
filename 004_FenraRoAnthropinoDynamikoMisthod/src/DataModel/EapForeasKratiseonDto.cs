/*
 * Lookup entity for an EAP deductions body, holding its code, description and abbreviation.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class EapForeasKratiseonDto : EntityDto<int>
    {
        public string KodikosForea { get; set; }

        public string Perigrafi { get; set; }

        public string Syntomografia { get; set; }
    }
}
