/*
 * Response<T> holds one settable Entry and can be created empty. ListResponse<T> takes its list at
 * construction, though Entries can still be set later.
 */
using FenraRo.Core.Models.Http;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions;

public class FinanceResponse : Response
{
}

public class Response<T> : FinanceResponse
{
    public Response(T entry) => Entry = entry;
    public Response()
    {
    }
    public T Entry { get; set; }
}

public class ListResponse<T> : FinanceResponse
{
    public ListResponse(List<T> entries) => Entries = entries;

    public List<T> Entries { get; set; }
}
