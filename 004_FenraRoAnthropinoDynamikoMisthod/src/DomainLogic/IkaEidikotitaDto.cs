/*
 * Defines the IkaEidikotita entity, a request that carries a list of IkaKadKodikoi, and a response
 * that groups IkaEidikotitaDto lists under string keys.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
  [EntityType("IkaEidikotita")]
  public class IkaEidikotitaDto : EntityDto<int>
  {
    public string Kodikos { get; set; }
    public string Perigrafi { get; set; }
    public string Kpk { get; set; }
    public List<string> KpkList { get; set; }
  }

  public class IkaEidikotitaRequestDto
  {
    public List<string> IkaKadKodikoi { get; set; }
  }

  public class IkaEidikotitaResponseDto
  {
    /// <summary>
    /// Starts as an empty dictionary, so a freshly built response has a non-null map to read.
    /// </summary>
    public Dictionary<string, List<IkaEidikotitaDto>> IkaEidikotites { get; set; } = new();
  }

}
