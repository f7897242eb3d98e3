/*
 * FinanceRequest adds nothing to Request; Request<T> sets its Entry once, in the constructor.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions;

public class FinanceRequest : Request
{
}

public class Request<T> : Request
{
    public Request(T entry)
    {
        Entry = entry;
    }

    public T Entry { get; private set; }
}
