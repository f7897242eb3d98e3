/*
 * Response holding DeltioApothikisDto items. The list is null unless the producer assigns it.
 */
using System.Collections.Generic;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class DeltiaApothikisResponse : Response
    {
        public IList<DeltioApothikisDto> Dtos { get; set; }
    }
}
