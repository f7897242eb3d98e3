/*
 * Checks which staff sidebar entries ProsopikoSidebarMenuManager keeps, given the front-end
 * options, whether it was called from an upper level, and the user's role and vardiologio
 * permission. VisiblePaths builds the app state by hand, runs four fixed paths through
 * FilterVisibleMenuItemsByOptions and returns the remaining paths in order.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using Xunit;

namespace FenraRo.Tests.HrisApp;

/// <summary>
/// The staff entries of the sidebar that the front-end options and the user's permissions hide.
/// </summary>
public class SidebarMenuTests
{
    private static List<string> VisiblePaths(bool profile, bool adeies, bool calledFromUpperLevel, AppUserFullInfoDto user)
    {
        var state = new ProsopikoAppStateService(null, null)
        {
            ProsopikoFrontEndOptions = new ProsopikoFrontEndOptions { IsMenuItemMyProfileVisible = profile, IsMenuItemAdeiesVisible = adeies },
            User = user
        };
        var menu = new[] { "/profile", "/adeiologio", "/vardiologio", "/o/Ergazomenoi" }.Select(p => new MenuItem { Path = p }).ToList();
        return new ProsopikoSidebarMenuManager(state).FilterVisibleMenuItemsByOptions(menu, calledFromUpperLevel).Select(m => m.Path).ToList();
    }

    [Theory]
    [InlineData(true, true, false, AppRole.Diacheiristis, null, null, "/profile /adeiologio /vardiologio /o/Ergazomenoi")]
    [InlineData(false, true, false, AppRole.Diacheiristis, null, null, "/adeiologio /vardiologio /o/Ergazomenoi")]
    [InlineData(true, true, true, AppRole.Diacheiristis, null, null, "/adeiologio /vardiologio /o/Ergazomenoi")]
    [InlineData(true, false, false, AppRole.Diacheiristis, null, null, "/profile /vardiologio /o/Ergazomenoi")]
    [InlineData(true, true, false, AppRole.Ergazomenos, null, null, "/profile /adeiologio /o/Ergazomenoi")]
    [InlineData(true, true, false, AppRole.Ergazomenos, true, "{3,7}", "/profile /adeiologio /vardiologio /o/Ergazomenoi")]
    [InlineData(true, true, false, AppRole.Diacheiristis, true, "", "/profile /adeiologio /o/Ergazomenoi")]
    public void Hides_the_entries_the_options_and_permissions_leave_out(bool profile, bool adeies, bool calledFromUpperLevel,
        AppRole role, bool? vardiologio, string vardiologioMonades, string expected)
    {
        var user = new AppUserFullInfoDto { Role = role, IsPermissionVardiologioEnabled = vardiologio, MonadesIdsPermissionVardiologio = vardiologioMonades };

        // The expected string is split on spaces into the ordered list of paths.
        Assert.Equal(expected.Split(' '), VisiblePaths(profile, adeies, calledFromUpperLevel, user));
    }
}
