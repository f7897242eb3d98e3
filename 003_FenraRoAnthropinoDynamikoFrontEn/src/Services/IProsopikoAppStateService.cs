/*
 * Adds a settable ProsopikoFrontEndOptions to the shared app state contract it extends.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public interface IProsopikoAppStateService : IOrganogrammaAppStateService
{
    ProsopikoFrontEndOptions ProsopikoFrontEndOptions { get; set; }
}
