using System;
using System.Collections.Generic;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;

namespace FenraRo.Finance.Core.Abstractions.ProtogeniAitimata.Dtos;

/// <summary>
/// Object that represents items for the list of ProtogenesAithma in the backend
/// </summary>
public class AitisiDapanonDto
{
    public int Id { get; set; }
    public int AA { get; set; }
    public string? Aitiologia { get; set; }
    public int? TmimaId { get; set; }
    public DateTime? HmeromhniaAithshs { get; set; }
    public DateTime? HmerominiaPromitheias { get; set; }
    public int? ProtogenesAitimaId { get; set; }
    /// <summary>
    /// Starts empty, so a request with no line items serialises as an empty list.
    /// </summary>
    public IList<ProtogenesAitimaEggrafiDto> Eggrafes { get; set; } = new List<ProtogenesAitimaEggrafiDto>();
}
