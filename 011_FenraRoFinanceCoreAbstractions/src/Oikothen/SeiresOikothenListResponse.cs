/*
 * Response envelope carrying a List of SeiraOikothenDto in Items.
 */
using FenraRo.Core.Models.Http;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class SeiresOikothenListResponse : Response
    {
        public List<SeiraOikothenDto> Items { get; set; }
    }
}
