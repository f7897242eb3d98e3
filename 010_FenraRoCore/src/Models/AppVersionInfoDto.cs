namespace FenraRo.Core.Models;

/// <summary>
/// Represents the latest version information, such as the download zip file store with the installers
/// </summary>
public class AppVersionInfoDto : VersionInfoBase
{
    public int ProductVersionId { get; set; }

    public string VersionHotfixNumber { get; set; }

    public string? NewVersion { get; set; }

    public string? OrganizationTitle { get; set; }

    public string? OrganizationAfm { get; set; }

    public string? ServerName { get; set; }

    public string? DbName { get; set; }
}
