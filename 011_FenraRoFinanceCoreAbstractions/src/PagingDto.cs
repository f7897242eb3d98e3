/*
 * Request with optional paging values: StartIndex and PageSize, both nullable.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions;

public class PagingDto : Request
{
    public int? StartIndex { get; set; }
    public int? PageSize { get; set; }
}
