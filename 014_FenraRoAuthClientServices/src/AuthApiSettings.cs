using NuGet.Versioning;

namespace FenraRo.Auth.Client.Services;

/// <summary>
/// Where the sign-in server answers; AuthServerVersion is filled in by MainAuthServerService.
/// </summary>
public class AuthApiSettings
{
    public string AuthServerUrl { get; set; }

    public NuGetVersion AuthServerVersion { get; set; }
}
