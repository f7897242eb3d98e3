/*
 * Data holder for an int Id, a Perigrafi string, three nullable bool flags and a nullable
 * AkirotikoEidosId.
 */
namespace FenraRo.Finance.Core.Abstractions.Triplotipa;

public class EidosParastatikouEsodon
{
    public int Id { get; set; }
    public string Perigrafi { get; set; }
    public bool? IsProkatavoli { get; set; }
    public bool? IsAkirotiko { get; set; }
    public int? AkirotikoEidosId { get; set; }
    public bool? ThetikaPosa { get; set; }

}
