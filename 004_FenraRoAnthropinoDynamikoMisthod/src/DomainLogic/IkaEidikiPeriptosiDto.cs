/*
 * Holds an IkaEidikiPeriptosi record with its code, its description and a list of dated history
 * rows. Each history row links two IkaPaketoKalypsis ids and carries their display strings
 * alongside.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{

  [EntityType("IkaEidikiPeriptosi")]
  public class IkaEidikiPeriptosiDto : EntityDto<int>
  {

    public string Kodikos { get; set; }
    public string Perigrafi { get; set; }
    public List<IkaEidikiPeriptosiIstorikoDto> IstorikoEidikisPeriptosis { get; set; }

  }

  [EntityType("IkaEidikiPeriptosiIstoriko")]
  public class IkaEidikiPeriptosiIstorikoDto : EntityDto<int>
  {

    /// <summary>
    /// ImerominiaApo is required while ImerominiaEos is nullable, so a row always has a start date
    /// but may have no end date.
    /// </summary>
    public DateTime ImerominiaApo { get; set; }
    public DateTime? ImerominiaEos { get; set; }
    public int IkaEidikiPeriptosiId { get; set; }

    /// <summary>
    /// These are two separate ids into IkaPaketoKalypsis, and the strings below hold the matching
    /// texts next to them.
    /// </summary>
    public int IkaPaketoKalypsisIdArxiko { get; set; }
    public int IkaPaketoKalypsisIdEidikisPeriptosis { get; set; }

    public string EidikiPeriptosiKodikos { get; set; }
    public string ArxikoPaketoKalipsis { get; set; }
    public string PaketoKalipsisEidikisPeriptosis { get; set; }
  }
}
