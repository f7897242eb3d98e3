/*
 * Defines the input for creating a Diagrafi: header fields plus a list of DiagrafiXkeRequestItem
 * entries. Each entry points at one XrimatikosKatalogosEggrafi by id and may carry its own
 * PosoDiagrafis.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace FenraRo.Finance.Core.Abstractions.Diagrafes
{
    public class CreateDiagrafiRequest
    {
        [DataMember] public DateTime HmerominiaDiagrafis { get; set; }

        /// <summary>
        /// Defaults to true, so a request that never sets IsOristikopoiimeno arrives with it true
        /// rather than false.
        /// </summary>
        [DataMember] public bool IsOristikopoiimeno { get; set; } = true;

        [DataMember] public string Aitiologia { get; set; }

        [DataMember] public int EidosDiagrafisId { get; set; }

        [DataMember] public string ArithmosApofasis { get; set; }

        [DataMember] public DateTime HmerominiaApofasis { get; set; }

        [DataMember] public long? OfeilethsId { get; set; }

        [DataMember] public IList<DiagrafiXkeRequestItem> EggrafesXrimatikonKatalogon { get; set; }
    }

    public class DiagrafiXkeRequestItem
    {
        [DataMember] public long XrimatikosKatalogosEggrafiId { get; set; }

        /// <summary>
        /// Nullable, so an item can leave PosoDiagrafis unset, unlike the non-nullable
        /// XrimatikosKatalogosEggrafiId it sits beside.
        /// </summary>
        [DataMember] public decimal? PosoDiagrafis { get; set; }
    }
}
