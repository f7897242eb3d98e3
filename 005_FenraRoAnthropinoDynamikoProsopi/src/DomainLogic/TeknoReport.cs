/*
 * Plain report row that repeats MelosDto's personal fields, dates and two Has flags. It holds Fylo
 * as FyloDescription text and keeps only the Anapiries list. It has no base class or EntityType
 * attribute. It also lacks EidosMelous, the other MelosDto flags, Spoudes and any computed
 * ImerominiaLixisEpidomatosEnilikiosis.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class TeknoReport
    {
        public int ErgazomenosId { get; set; }
        public DateTime Apo { get; set; }
        public DateTime? Eos { get; set; }
        public string Onoma { get; set; }
        public string Eponimo { get; set; }
        public string OnomaPatros { get; set; }
        public string OnomaMitros { get; set; }
        public string Afm { get; set; }
        public string? Amka { get; set; }
        public int? EidosTaftotitasId { get; set; }
        public string? ArithmosTaftotitas { get; set; }
        public int? ChoraId { get; set; }
        public DateTime? ImerominiaGennisis { get; set; }
        public bool HasAnapiria { get; set; }
        public bool HasPtyxia { get; set; }
        public string FyloDescription { get; set; }
        public List<MelosAnapiriaDto> Anapiries { get; set; }
    }
}
