/*
 * Requests that create an Oikothen and its ApodeixhEsodon in one call.
 * CreateOikothenAndApodeixiRequest carries two series ids and a list of
 * CreateOikothenRequestEntry. CreateOikothenAndApodeixiWithMyDataRequest adds MyData settings and
 * hides Eggrafes with its own list type.
 */
using FenraRo.Finance.Core.Abstractions.Oikothen;
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class CreateOikothenAndApodeixiRequest: CreateApodeixiEsodonBaseRequest
    {
        public CreateOikothenAndApodeixiRequest()
        {
            Eggrafes = new List<CreateOikothenRequestEntry>();
        }

        [Obsolete("Use SeiraId instead")]
        public int? SeiraApodeixisId { get { return SeiraId; } set { SeiraId = value; } }
        public int? SeiraOikothenId { get; set; }

        public string TelosTag { get; set; }

        public IList<CreateOikothenRequestEntry> Eggrafes { get; set; }



        [Obsolete("Use Audit Record instead")]
        public string UserName { get; set; }

        [Obsolete("Use Audit Record instead")]
        public string DisplayName { get; set; }

        [Obsolete("Use Audit Record instead")]
        public string MachineName { get; set; }

        [Obsolete("Use Audit Record instead")]
        public string IP { get; set; }

        [Obsolete("Use Audit Record instead")]
        public string TransactionId { get; set; }

        [Obsolete("Use Audit Record instead")]
        public DateTime? TransactionDate { get; set; }
    }

    public class CreateOikothenAndApodeixiWithMyDataRequest : CreateOikothenAndApodeixiRequest
    {
        public CreateOikothenAndApodeixiWithMyDataRequest()
        {
            // The base constructor has already filled the hidden base Eggrafes, and this line
            // fills the new one. Code that holds the object as the base type therefore sees a
            // different, empty list.
            Eggrafes = new List<CreateOikothenAndApodeixhRequestEntryWithMyData>();
        }
        public bool Send2myDATA { get; set; }
        public string MyDataInvoiceType { get; set; }
        public new IList<CreateOikothenAndApodeixhRequestEntryWithMyData> Eggrafes { get; set; }
    }
}
