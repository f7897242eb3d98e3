/*
 * Plain pair of an int Id and a Seira string, with no logic.
 */
namespace FenraRo.Finance.Core.Abstractions.Triplotipa;


public class SeiraTriplotipou
{
    public int Id { get; set; }
    public string Seira { get; set; }
}
