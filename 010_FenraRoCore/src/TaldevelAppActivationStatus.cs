/*
 * Holds the app's activation state: version info, customer and organisation details, support
 * company, product contract dates and ids, and the console status. Guid.Empty and
 * DateTime.MinValue are the defaults until these are filled in.
 */
using System;
using FenraRo.ConsoleClient.Activation;
using FenraRo.Core.Models;

namespace FenraRo.Core;

public class TaldevelAppActivationStatus : IAppActivationStatus
{
    public bool NeedsUpdate { get; set; }
    public int LatestVersionId { get; set; }
    public string LatestVersion { get; set; }
    public DateTime LatestVersionReleaseDate { get; set; }
    public string CurrentVersion { get; set; }
    public int CurrentVersionId { get; set; }
    public Guid CustomerId { get; set; } = Guid.Empty;
    public string OrganizationTitle { get; set; }
    public string ShortOrganizationTitle { get; set; }
    public string AfmOrganismou { get; set; }
    public Guid SupportCompanyId { get; set; } = Guid.Empty;
    public string SupportCompanyTitle { get; set; }
    public Guid AppProductId { get; set; } = Guid.Empty;
    public DateTime AppProductContractActivationDate { get; set; } = DateTime.MinValue;
    public DateTime AppProductContractExpireDate { get; set; } = DateTime.MinValue;
    public Guid AppProductContractId { get; set; } = Guid.Empty;
    public ConsoleAppStatusInfoDto AppStatus { get; set; }
    /// <summary>
    /// False when AppStatus is null, since comparing the lifted null with Active yields false.
    /// </summary>
    public bool IsAppProductContractActive => AppStatus?.Status == ConsoleAppStatus.Active;
}
