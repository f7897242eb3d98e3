/*
 * Defines the DTOs for a KatastasiParousiologiou. They are an abstract base that derives a status
 * and a remainder count from three stored counts, a dated subclass, a list subclass with two
 * optional data kinds, and a link row that can point at either a YpologismosMisthodosias or an
 * Anadromiko record. The derived values have no backing store and are recomputed from the stored
 * counts on every read.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{

  public abstract class KatastasiParousiologiouBaseDto : AuditedEntityDto<int>
  {
    public string Perigrafi { get; set; }
    /// <summary>
    /// The checks run in order and the first match wins. A total of 0 gives Neo, even though both
    /// counts are then also 0. A total of 10 with 10 used gives PlirosXrisimopoiimeno. A total of
    /// 10 with 0 used and 10 unused gives MiXrisimopoiimeno. A total of 10 with 4 used and 6 unused
    /// matches neither count, so it gives MerikosXrisimopoiimeno.
    /// </summary>
    public KatastasiParousiologio Katastasi 
    {
      get
      {
        if (SinolikoiErgazomenoiSeParousiologia == 0) return KatastasiParousiologio.Neo;
        if (SinolikoiErgazomenoiSeParousiologia == XrisimopoiimenaParousiologia) return KatastasiParousiologio.PlirosXrisimopoiimeno;
        if (SinolikoiErgazomenoiSeParousiologia == MiXrisimopoiimenaParousiologia) return KatastasiParousiologio.MiXrisimopoiimeno;
        else return KatastasiParousiologio.MerikosXrisimopoiimeno;
      }
    }
    public KatastasiKleidomatosParousiologiou KatastasiKleidomatos { get; set; }
    public int XrisimopoiimenaParousiologia { get; set; }
    public int MiXrisimopoiimenaParousiologia { get; set; }
    /// <summary>
    /// Returns whatever remains of the total after the used and unused counts, e.g. 10 - 4 - 3 = 3.
    /// Nothing clamps the result, so counts that sum past the total give a negative value.
    /// </summary>
    public int MerikosXrisimopoiimenaParousiologia 
    {
      get
      {
        return SinolikoiErgazomenoiSeParousiologia - XrisimopoiimenaParousiologia - MiXrisimopoiimenaParousiologia;
      }
    }
    public int SinolikoiErgazomenoiSeParousiologia { get; set; }
  }

  public class KatastasiParousiologiouDto : KatastasiParousiologiouBaseDto
  {
    public int Etos { get; set; }
    public int Minas { get; set; }
    public int? ProtinomeniThesiVevaiosisId { get; set; }
    public bool YpologismosΕllipisErgasias { get; set; }
    public TroposXrisisYperorion TroposXrisisYperorion { get; set; }

    public string EidosSymvasis { get; set; }
    public string EkseroumenoEidosSymvasis { get; set; }
    public string Organogramma { get; set; }
    public string Monada { get; set; }

  }

  public class KatastasiParousiologiouListDto : KatastasiParousiologiouDto
  {
    public ParousiologioEidosDedomenon? DedomenaPouYparxounMisthodosia { get; set; }
    public ParousiologioEidosDedomenon? DedomenaPouYparxounAnadromika { get; set; }
  }

  /// <summary>
  /// Derives from Entity&lt;int&gt; rather than from an EntityDto. Only
  /// KatastasiParousiologiouErgazomenosId is required, and every other link field is nullable.
  /// </summary>
  public class KatastasiParousiologiouErgazomenosYpologismosMisthodosiasDto : Entity<int>
  {
    public ParousiologioEidosDedomenon DedomenaPouXrisimopoithikan { get; set; }
    public int KatastasiParousiologiouErgazomenosId { get; set; }

    public KatastasiYpologismouMisthodosias? YpologismosMisthodosiasKatastasi { get; set; }
    public int? YpologismosMisthodosiasErgazomenosId { get; set; }
    public int? YpologismosMisthodosiasId { get; set; }
    public string YpologismosMisthodosiasPerigrafi { get; set; }
    public int? YpologismosMisthodosiasMinas { get; set; }
    public int? YpologismosMisthodosiasEtos { get; set; }

    public int? AnadromikoErgazomenosId { get; set; }
    public int? AnadromikoId { get; set; }
    public string AnadromikoPerigrafi { get; set; }
    public DateTime? AnadromikoImerominiaApo { get; set; }
    public DateTime? AnadromikoImerominiaEos { get; set; }
    public TyposAnadromikon? AnadromikoTypos { get; set; }
  }

}
