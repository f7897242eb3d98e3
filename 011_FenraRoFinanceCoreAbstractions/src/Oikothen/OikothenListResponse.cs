/*
 * Response envelope holding full OikothenDto items, not OikothenListDto rows, in Entries.
 */
using FenraRo.Core.Models.Http;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class OikothenListResponse : Response
    {
        public IList<OikothenDto> Entries { get; set; }
    }
}
