/*
 * Document type with an Id, a text, three nullable bool flags and an optional AkirotikoEidosId; a
 * null flag stays distinct from false.
 */
namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
    public class EidosParastatikouEsodonDto
    {
        public int Id { get; set; }
        public string Perigrafi { get; set; }
        public bool? IsProkatavoli { get; set; }
        public bool? IsAkirotiko { get; set; }
        public int? AkirotikoEidosId { get; set; }
        public bool? ThetikaPosa { get; set; }
    }
}
