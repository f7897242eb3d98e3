/*
 * Defines the create request and the shapes of its lines: a header built on EsodaBaseCreateRequest
 * with a list of CreateOikothenRequestEntry items, plus two entry subclasses that add either a
 * RemittanceInfo string or four MyData fields. The constructor fills Eggrafes with an empty list,
 * so a new request has zero lines rather than null.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class CreateOikothenRequest : EsodaBaseCreateRequest
    {
        public CreateOikothenRequest()
        {
            // Only a newly constructed request is sure to have a non-null list; the setter still
            // accepts null later.
            Eggrafes = new List<CreateOikothenRequestEntry>();
        }
        public int YpalilosID { get; set; }
        public IList<CreateOikothenRequestEntry> Eggrafes { get; set; }
        /// <summary>
        /// These are nullable so an omitted value stays null instead of turning into false or 0.
        /// </summary>
        public Boolean? EinaiEgkyro { get; set; }
        public Int32? EfarmogiId { get; set; }
        public Int32? SeiraId { get; set; }
        public string TelosTag { get; set; }

    }

    public class CreateOikothenRequestEntry
    {
        public string Perigrafi { get; set; }
        public string KA { get; set; }
        public long? KaId { get; set; }
        /// <summary>
        /// The four amounts are independent decimals; nothing here checks that they agree with each
        /// other.
        /// </summary>
        public decimal Poso { get; set; }
        public decimal PosoFPA { get; set; }
        public decimal PosostoFPA { get; set; }
        public decimal SinolikoPoso { get; set; }
        public long? MiVevaiomeniEggrafiKatalogouId { get; set; }
        public long? ProsafksisiMiBebaiomenisEggrafiKatalogouID { get; set; }
        public Int64? TelosId1 { get; set; }
        public Int64? TelosId2 { get; set; }
    }

    public class CreateOikothenRequestEntryWithRemittanceInfo : CreateOikothenRequestEntry
    {
        public string RemittanceInfo { get; set; }
    }

    public class CreateOikothenAndApodeixhRequestEntryWithMyData : CreateOikothenRequestEntry
    {
        public Int32? MyDataVatCategory { get; set; }
        public string MyDataVatExemptionCategory { get; set; }
        public string MyDataClassificationCategory { get; set; }
        public string MyDataClassificationType { get; set; }
    }
}
