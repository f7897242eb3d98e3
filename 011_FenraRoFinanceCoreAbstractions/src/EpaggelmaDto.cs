/*
 * Data holder pairing an int Id with a nullable Perigrafi string.
 */
namespace FenraRo.Finance.Core.Abstractions;

public class EpaggelmaDto
{
    public int Id { get; set; }
    public string? Perigrafi { get; set; }
}
