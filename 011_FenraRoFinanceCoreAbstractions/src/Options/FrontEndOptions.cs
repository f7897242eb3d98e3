/*
 * Groups settings handed to the front end: three strings for AuthorityUrl, FinanceApiUrl and
 * UiClientId, plus an OrganizationDto and a FinanceAppActivationStatus.
 */
using FenraRo.Finance.Core.Abstractions.ActivationData;
using FenraRo.Finance.Core.Abstractions.Triplotipa;

namespace FenraRo.Finance.Core.Abstractions.Options
{
	public class FrontEndOptions
	{
		public string AuthorityUrl { get; set; }
		public string FinanceApiUrl { get; set; }
		public string UiClientId { get; set; }
		public OrganizationDto Organization { get; set; }
		public FinanceAppActivationStatus FinanceAppActivationStatus { get; set; }
	}
}
