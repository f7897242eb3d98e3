using System;

namespace FenraRo.Core.Models;

/// <summary>
/// Shared version and activation fields.
/// </summary>
public class VersionInfoBase
{
    public bool NeedsUpdate { get; set; }

    public int LatestVersionId { get; set; }

    public string LatestVersion { get; set; }

    public DateTime LatestVersionReleaseDate { get; set; }

    /// <summary>
    /// The process (activation) Outcome
    /// </summary>
    public bool IsProductActivated { get; set; }

    /// <summary>
    /// A message with a detailed description about the activation Status
    /// </summary>
    public string ProductActivationStatusMessage { get; set; }
}

/// <summary>
/// Represents the latest version information, such as the download zip file store with the installers
/// </summary>
public class VersionInfoDto : VersionInfoBase
{
    public string CurrentVersion { get; set; }

    public int? CurrentVersionId { get; set; }

    public DateTime ContractExpireDate { get; set; }

    public ProductVersionDto ProductVersionDto { get; set; }
}
