using FenraRo.AnthropinoDynamiko.Configuration;

namespace FenraRo.AnthropinoDynamiko.Interfaces
{
    /// <summary>
    /// The app state with the base front-end options; the apps' state services are registered and
    /// injected under this name.
    /// </summary>
    public interface IAppStateService : IAppStateService<FrontEndOptions>
    {
    }
}
