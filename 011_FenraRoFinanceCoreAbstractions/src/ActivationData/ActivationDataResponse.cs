/*
 * Wraps an ActivationDataDto in the shared Response type; the constructor creates an empty one, so
 * ActivationData starts non-null.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.ActivationData;

public class ActivationDataResponse : Response
{
    public ActivationDataResponse()
    {
        ActivationData = new ActivationDataDto();
    }

    public ActivationDataDto ActivationData { get; set; }
}
