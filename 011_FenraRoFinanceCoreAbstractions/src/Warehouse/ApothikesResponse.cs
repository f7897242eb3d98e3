/*
 * Response holding ApothikiDto items. Here the list is created empty at construction, so readers
 * can enumerate it even when nothing was added.
 */
using System.Collections.Generic;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class ApothikesResponse : Response
    {
        public IList<ApothikiDto> Dtos { get; set; } = new List<ApothikiDto>();
    }
}
