/*
 * Holds an Id and its Onomastikh, the shape returned by both the list and single-item responses.
 */
namespace FenraRo.Finance.Core.Abstractions.DimotikaDiamerismata
{
  public class DimotikoDiamerismaDto
  {
    public int Id { get; set; }
    public string Onomastikh { get; set; }
  }
}
