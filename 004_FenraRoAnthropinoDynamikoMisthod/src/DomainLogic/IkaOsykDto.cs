/*
 * Links an IkaKad, an IkaEidikotita and an IkaPaketoKalypsis by id over a date range whose end
 * date may be null. It also carries the code and description of each of the three linked records.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{

  [EntityType("IkaOsyk")]
  public class IkaOsykDto : EntityDto<int>
    {

      public DateTime ImerominiaApo { get; set; }
      public DateTime? ImerominiaEos { get; set; }
      public int IkaKadId { get; set; }
      public int IkaEidikotitaId { get; set; }
      public int IkaPaketoKalypsisId { get; set; }

      // Parent Fields
      public string IkaKadKodikos { get; set; }
      public string IkaKadPerigrafi { get; set; }
      public string IkaEidikotitaKodikos { get; set; }
      public string IkaEidikotitaPerigrafi { get; set; }
      public string IkaPaketoKalypsisKodikos { get; set; }
      public string IkaPaketoKalypsisPerigrafi { get; set; }

    }

}
