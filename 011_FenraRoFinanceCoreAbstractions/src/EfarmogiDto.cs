/*
 * Data holder pairing an int Id with a nullable Perigrafi.
 */
namespace FenraRo.Finance.Core.Abstractions;

public class EfarmogiDto
{
    public int Id { get; set; }
    public string? Perigrafi { get; set; }
}
