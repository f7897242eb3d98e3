/*
 * Requests creation of an ApodeixhEsodon from the Oikothen given by OikothenId. It inherits every
 * shared field of CreateApodeixiEsodonBaseRequest.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class CreateApodeixhEsodonFromOikothenRequest : CreateApodeixiEsodonBaseRequest
    {
        public long OikothenId { get; set; }

        /// <summary>
        /// All six of these audit fields are marked Obsolete, so any code that still reads or
        /// writes them compiles with warnings.
        /// </summary>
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
}
