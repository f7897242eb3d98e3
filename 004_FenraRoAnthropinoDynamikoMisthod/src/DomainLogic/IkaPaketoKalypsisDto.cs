/*
 * Describes IkaPaketoKalypsis in two shapes: a full entity with its dated history rows, and a
 * lighter list shape with only code and description. Each history row holds two decimal
 * percentages for one date range.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{

  [EntityType("IkaPaketoKalypsis")]
  public class IkaPaketoKalypsisDto : EntityDto<int>
  {

    public string Kodikos { get; set; }
    public string Perigrafi { get; set; }
    public List<IkaPaketoKalypsisIstorikoDto> IstorikoPaketou { get; set; }

  }

  /// <summary>
  /// Unlike IkaPaketoKalypsisDto, this shape carries no EntityType attribute and no history list.
  /// </summary>
  public class IkaPaketoKalypsisListDto : EntityDto<int>
  {

    public string Kodikos { get; set; }
    public string Perigrafi { get; set; }

  }

  [EntityType("IkaPaketoKalypsisIstoriko")]
  public class IkaPaketoKalypsisIstorikoDto : EntityDto<int>
  {

    public DateTime ImerominiaApo { get; set; }
    public DateTime? ImerominiaEos { get; set; }
    public decimal PosostoAsfalismenou { get; set; }
    public decimal PosostoErgodoti { get; set; }
    public int IkaPaketoKalypsisId { get; set; }
    public int IkaPaketoKalypsisKodikos { get; set; }
  }
}
