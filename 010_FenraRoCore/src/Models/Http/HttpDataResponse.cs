/*
 * Response with a typed Model payload; its constructor sets Ok status and a new MessageId again
 * after the base constructor has.
 */
using FenraRo.Core.Models.Common;

namespace FenraRo.Core.Models.Http;

public class HttpDataResponse<T> : Response
{
    public HttpDataResponse() : base()
    {
        StatusCode = MethodStatusCode.Ok;
        MessageId = System.Guid.NewGuid().ToString();
    }
    public T Model { get; set; }
}
