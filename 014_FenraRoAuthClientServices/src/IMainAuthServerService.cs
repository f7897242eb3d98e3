using NuGet.Versioning;

namespace FenraRo.Auth.Client.Services;

public interface IMainAuthServerService
{
    Task<NuGetVersion> GetAuthServerVersionAsync();
}
