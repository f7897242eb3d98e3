/*
 * Request body for creating remittance info from a TelosId, a BaseCode and an optional Amount.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Dias
{
    public class CreateRemittanceInfoRequest : Request
    {
        public string TelosId { get; set; }
        public string BaseCode { get; set; }
        public decimal? Amount { get; set; }
    }
}
