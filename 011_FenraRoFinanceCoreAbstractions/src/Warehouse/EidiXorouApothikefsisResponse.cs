/*
 * Response holding EidosXorouApothikefsisDto items. The list is null unless the producer assigns
 * it.
 */
using System.Collections.Generic;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class EidiXorouApothikefsisResponse : Response
    {
        public IList<EidosXorouApothikefsisDto> Dtos { get; set; }
    }
}
