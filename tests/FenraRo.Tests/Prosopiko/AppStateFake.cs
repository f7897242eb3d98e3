/*
 * Stands in for IAppStateService by way of DispatchProxy. For builds the proxy and gives it a user
 * holding the given role plus front-end options carrying the checks flag. Every interface call is
 * routed to Invoke, which answers only the two getters.
 */
using System.Reflection;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Interfaces;

namespace FenraRo.Tests.Prosopiko;

/// <summary>
/// The app state the validators read in the front end: the signed-in user and the front-end options.
/// </summary>
public class AppStateFake : DispatchProxy
{
    private AppUserFullInfoDto _user;
    private FrontEndOptions _options;

    public static IAppStateService For(AppRole role, bool ergazomenosChecksDisabled = false)
    {
        var state = Create<IAppStateService, AppStateFake>();
        // Create returns the proxy typed as the interface; the cast through object reaches the
        // AppStateFake instance so that its fields can be filled.
        var fake = (AppStateFake)(object)state;
        fake._user = new AppUserFullInfoDto { Role = role };
        fake._options = new FrontEndOptions { IsErgazomenosChecksDisabled = ergazomenosChecksDisabled };
        return state;
    }

    /// <summary>
    /// Any other member, a setter or method included, throws NotSupportedException carrying its
    /// name.
    /// </summary>
    protected override object Invoke(MethodInfo targetMethod, object[] args) => targetMethod.Name switch
    {
        "get_User" => _user,
        "get_FrontEndOptions" => _options,
        _ => throw new NotSupportedException(targetMethod.Name)
    };
}
