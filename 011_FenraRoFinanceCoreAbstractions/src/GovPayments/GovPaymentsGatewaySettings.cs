/*
 * Groups the scope, gateway API URL and authorization server URL as plain string settings.
 */
namespace FenraRo.Finance.Core.Abstractions.GovPayments
{
    public class GovPaymentsGatewaySettings
    {
        public string Scope { get; set; }
        public string GovPaymentGatewayApiUrl { get; set; }
        public string AuthServerUrl { get; set; }
    }
}
