/*
 * Plain record of an int Id and a nullable Perigrafi string.
 */
namespace FenraRo.Finance.Core.Abstractions.Triplotipa;

public class AitiologiaTriplotipou
{
    public int Id { get; set; }
    public string? Perigrafi { get; set; }
}
