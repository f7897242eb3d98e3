/*
 * Input for a lookup over a list of long Ids, with Options holding two exclusion flags.
 */
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class FetchNotExistingOfeiletesIdsRequest
    {
        public IList<long> Ids { get; set; }
        /// <summary>
        /// Options has no initializer and is null until assigned.
        /// </summary>
        public FetchNotExistingOfeiletesIdsRequestOptions Options { get; set; }
    }

    public class FetchNotExistingOfeiletesIdsRequestOptions
    {
        public bool ExcludeAnenergous { get; set; }
        public bool ExcludeInvalidAfm { get; set; }
    }
}
