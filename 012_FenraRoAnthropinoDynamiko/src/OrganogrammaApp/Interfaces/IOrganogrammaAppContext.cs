using FenraRo.AnthropinoDynamiko.Interfaces;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.Interfaces;

/// <summary>
/// The application context of the organisation chart module; the staff module extends it.
/// </summary>
public interface IOrganogrammaAppContext : IAppContext
{
}
