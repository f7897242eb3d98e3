/*
 * Bundles, for one ErgazomenosSnapshotDto, two ParousiologioEidosDedomenon summaries and the lists
 * of related records gathered with it. No list is initialised, so each one stays null until a
 * caller assigns it.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
  public class GroupedKatastasiParousiologiouErgazomenonDto
  {
    public ErgazomenosSnapshotDto Ergazomenos { get; set; }
    public ParousiologioEidosDedomenon DedomenaPouYparxounSynolika { get; set; }
    public ParousiologioEidosDedomenon EditedDedomenaPouYparxounSynolika { get; set; }
    public List<ParousiologioErgazomenosDto> KatastasisParousiologiou { get; set; }
    public List<DedoulevmenoListDto> Dedoulevmena { get; set; }
    public List<AitisiAdeiasListDto> AnarotikesAdeies { get; set; }
    /// <summary>
    /// This list and AnadromikaPouXrisimopoieitai hold the same element type. Its separate
    /// YpologismosMisthodosias and Anadromiko field groups let one shape describe either kind of
    /// link.
    /// </summary>
    public List<KatastasiParousiologiouErgazomenosYpologismosMisthodosiasDto> YpologismoiMisthodosiasPouXrisimopoieitai { get; set; }
    public List<KatastasiParousiologiouErgazomenosYpologismosMisthodosiasDto> AnadromikaPouXrisimopoieitai { get; set; }
  }
}
