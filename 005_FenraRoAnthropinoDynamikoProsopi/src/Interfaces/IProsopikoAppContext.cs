/*
 * Extends IOrganogrammaAppContext and IAppUserDto with an AppUserEgkriseisInfo value; the context
 * also has a get-only AdeiesRole and a settable nullable CurrentErgodotisId.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Interfaces;

using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Interfaces;

public interface IProsopikoAppContext : IOrganogrammaAppContext
{
    AppUserEgkriseisInfo AppUserEgkriseisInfo { get; }
    int? CurrentErgodotisId { get; set; }

    AdeiesRole AdeiesRole { get; }
}

public interface IProsopikoAppUserDto : IAppUserDto
{
    /// <summary>
    /// Settable here, unlike the get-only property of the same name on IProsopikoAppContext.
    /// </summary>
    AppUserEgkriseisInfo AppUserEgkriseisInfo { get; set; }
}
