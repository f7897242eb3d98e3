/*
 * Returns a list of DeltioEndodiakinisisDto items inside the shared Response envelope, for calls
 * that yield several slips.
 */
using FenraRo.Core.Models.Http;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Apothiki
{
    public class DeltiaEndodiakinisisResponse : Response
    {
        public IList<DeltioEndodiakinisisDto> Dtos { get; set; }
    }
}
