/*
 * Response envelope carrying one DimotikoDiamerismaDto; Item stays null unless it is assigned.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.DimotikaDiamerismata
{
  public class DimotikoDiamerismaResponse : Response
  {

    public DimotikoDiamerismaDto Item { get; set; }
  }
}
