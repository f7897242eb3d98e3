/*
 * Checks two rules of AppUserFullInfoDto: which ids GetMonadesPouMporeiNaDei yields for each
 * TopothetisiRole, and that IsSubmitAitiseisForOthersEnabled follows PermissionToSubmitAdeies,
 * false for None and true for MonoTiMonadaMou.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using Xunit;

namespace FenraRo.Tests.AnthropinoDynamiko;

public class AppUserRulesTests
{
    [Theory]
    [InlineData(TopothetisiRole.ProistamenosSeKapoiaMonada, new[] { 1, 2, 3 })]
    [InlineData(TopothetisiRole.EpoptisSeKapoiaMonada, new[] { 2, 3 })]
    [InlineData(TopothetisiRole.Ergazomenos, new int[0])]
    public void Units_a_user_may_see_follow_the_placement_role(TopothetisiRole role, int[] expected)
    {
        // MonadesIsProistamenosIds {1,2} and MonadesIsEpoptisIds {2,3} overlap at 2.
        // ProistamenosSeKapoiaMonada expects both lists merged with 2 only once,
        // EpoptisSeKapoiaMonada expects only the second list, and Ergazomenos expects nothing.
        // OrderBy makes the order the method returns irrelevant.
        var user = new AppUserFullInfoDto { TopothetisiRole = role, MonadesIsProistamenosIds = new[] { 1, 2 }, MonadesIsEpoptisIds = new[] { 2, 3 } };
        Assert.Equal(expected, user.GetMonadesPouMporeiNaDei().OrderBy(i => i));
    }

    [Fact]
    public void Submitting_leave_for_others_needs_a_permission()
    {
        Assert.False(new AppUserFullInfoDto { PermissionToSubmitAdeies = PermissionToSubmitAdeies.None }.IsSubmitAitiseisForOthersEnabled());
        Assert.True(new AppUserFullInfoDto { PermissionToSubmitAdeies = PermissionToSubmitAdeies.MonoTiMonadaMou }.IsSubmitAitiseisForOthersEnabled());
    }
}
