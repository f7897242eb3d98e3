/*
 * Checks two sets of input rules without rendering anything: the hours-and-minutes text of
 * TimeInput, with and without AllowOver24Hours, and the number of errors
 * ApplicationUserDtoValidator reports.
 */
using FenraRo.Blazor.NorlaVex.Components.TimeInput;
using FenraRo.Blazor.NorlaVex.Models.Dto;
using FenraRo.Blazor.NorlaVex.Models.Enums;
using Xunit;

namespace FenraRo.Tests.NorlaVex;

public class InputRulesTests
{
    /// <summary>
    /// A one-digit hour is accepted, 24:00 and minute 60 are not, and digits without a colon fail.
    /// Empty counts as valid. With over 24 hours allowed, two-digit hours pass but a three-digit
    /// hour does not.
    /// </summary>
    [Theory]
    [InlineData("08:30", false, true)]
    [InlineData("8:05", false, true)]
    [InlineData("23:59", false, true)]
    [InlineData("24:00", false, false)]
    [InlineData("12:60", false, false)]
    [InlineData("1230", false, false)]
    [InlineData("", false, true)]
    [InlineData("37:15", true, true)]
    [InlineData("100:00", true, false)]
    public void Time_input_accepts_hours_and_minutes(string value, bool allowOver24Hours, bool valid)
    {
        var input = new TimeInput { Value = value, AllowOver24Hours = allowOver24Hours };

        Assert.Equal(valid, input.IsInputValid);
    }

    /// <summary>
    /// Each missing field adds one error: all set gives 0, an empty name 1, and no email together
    /// with role value 0 gives 2.
    /// </summary>
    [Theory]
    [InlineData("Web Devs", "web@devteam.example", AppRoles.Ypallilos, 0)]
    [InlineData("", "web@devteam.example", AppRoles.Ypallilos, 1)]
    [InlineData("Web Devs", null, (AppRoles)0, 2)]
    public void Application_user_needs_name_email_and_role(string fullName, string email, AppRoles role, int errors)
    {
        var user = new ApplicationUserDto { FullName = fullName, Email = email, AppRole = role };

        Assert.Equal(errors, new ApplicationUserDtoValidator().Validate(user).Errors.Count);
    }
}
