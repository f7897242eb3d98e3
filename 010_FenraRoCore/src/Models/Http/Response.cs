/*
 * Base reply shape: each new instance starts with Ok status, a fresh GUID MessageId and empty
 * metadata, and IsSuccess stays true only while StatusCode equals Ok.
 */
namespace FenraRo.Core.Models.Http;

using FenraRo.Core.Models.Common;

public class Response
{
    public Response()
    {
        StatusCode = MethodStatusCode.Ok;
        MessageId = System.Guid.NewGuid().ToString();
        ResponseMetadata = new ResponseMetadata();
    }

    public MethodStatusCode StatusCode { get; set; }

    public string MessageId { get; set; }

    public string? Message { get; set; }

    public ResponseMetadata ResponseMetadata { get; set; }

    public bool IsSuccess => StatusCode == MethodStatusCode.Ok;
}
