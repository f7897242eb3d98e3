/*
 * Response pairing each ExKaId with a KAEsodonResponceEntry.
 */
namespace FenraRo.Finance.Core.Abstractions.Proypologismos.KAEsodon
{
    public class KaEsodonNeaXrhshInfoResponse : FenraRo.Core.Models.Http.Response
    {
        public KaEsodonNeaXrhshInfoResponse()
        {
            Results = new List<KaEsodonNeaXrhshInfo>();
            // Defaults to Success with an empty Results list, so a response built and returned
            // unchanged reports success and no entries.
            StatusCode = FenraRo.Core.Models.Common.MethodStatusCode.Success;
        }

        public ICollection<KaEsodonNeaXrhshInfo> Results { get; set; }
    }

    public class KaEsodonNeaXrhshInfo
    {
        public long ExKaId { get; set; }

        public KAEsodonResponceEntry Ka { get; set; }
    }
}
