/*
 * Data holder pairing a short Id, not an int, with a Perigrafi.
 */
namespace FenraRo.Finance.Core.Abstractions;

public class EidosAnagnoristikouEggrafouDto
{
    public short Id { get; set; }
    public string Perigrafi { get; set; }
}
