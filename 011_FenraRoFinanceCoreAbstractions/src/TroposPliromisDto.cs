/*
 * Data holder with an int Id and a Perigrafi string.
 */
namespace FenraRo.Finance.Core.Abstractions;

public class TroposPliromisDto
{
    public int Id { get; set; }
    public string Perigrafi { get; set; }
}
