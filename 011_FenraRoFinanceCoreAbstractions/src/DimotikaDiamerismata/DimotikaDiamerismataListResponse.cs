/*
 * Wraps a collection of DimotikoDiamerismaDto items in the shared Response type for list calls.
 */
using System.Collections.Generic;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.DimotikaDiamerismata
{
  public class DimotikaDiamerismataListResponse : Response
  {
    public ICollection<DimotikoDiamerismaDto> Items { get; set; }
  }
}
