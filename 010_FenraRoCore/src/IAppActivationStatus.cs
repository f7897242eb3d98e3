/*
 * Describes a client app's versions, customer organization, support company and product contract
 * as settable properties, plus one read-only flag. IsAppProductContractActive has only a getter in
 * this interface, so callers working through it can read the flag but never assign it.
 */
using FenraRo.Core.Models;
using System;

namespace FenraRo.Core
{
	public interface IAppActivationStatus
	{
		bool NeedsUpdate { get; set; }
		int LatestVersionId { get; set; }
		string LatestVersion { get; set; }
		DateTime LatestVersionReleaseDate { get; set; }
		string CurrentVersion { get; set; }
		int CurrentVersionId { get; set; }
		Guid CustomerId { get; set; }
		string OrganizationTitle { get; set; }
		string ShortOrganizationTitle { get; set; }
		string AfmOrganismou { get; set; }
		Guid SupportCompanyId { get; set; }
		string SupportCompanyTitle { get; set; }
		Guid AppProductId { get; set; }
		ConsoleAppStatusInfoDto AppStatus { get; set; }
		DateTime AppProductContractActivationDate { get; set; }
		DateTime AppProductContractExpireDate { get; set; }
		Guid AppProductContractId { get; set; }

		bool IsAppProductContractActive { get; }
	}

}
