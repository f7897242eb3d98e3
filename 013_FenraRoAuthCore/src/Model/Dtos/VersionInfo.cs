/*
 * Wraps the current version string in an object for callers.
 */
namespace FenraRo.Auth.Core.Model.Dtos;

public class VersionInfo
{
    public string CurrentVersion { get; set; }
}
