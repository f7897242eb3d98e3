/*
 * Response holding SkoposDiakinisisDto items. The list is null unless the producer assigns it.
 */
using System.Collections.Generic;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class SkopoiDiakinisisResponse : Response
    {
        public IList<SkoposDiakinisisDto> Dtos { get; set; }
    }
}
