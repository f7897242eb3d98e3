/*
 * Joins the Prosopiko and Organogramma app-state contracts into one service. It also adds a
 * settable MisthodosiaFrontEndOptions property shared by whatever consumes it.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

public interface IMisthodosiaAppStateService: IProsopikoAppStateService,IOrganogrammaAppStateService
{
    MisthodosiaFrontEndOptions MisthodosiaFrontEndOptions { get; set; }
}
