/*
 * Data holder pairing an int Id with a Perigrafi string.
 */
namespace FenraRo.Finance.Core.Abstractions;

public class TroposApostolisDto
{
    public int Id { get; set; }
    public string Perigrafi { get; set; }
}
