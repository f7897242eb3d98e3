/*
 * Checks AfmHelper: a nine-digit number passes only with a matching check digit, surrounding
 * spaces are ignored, and numbers from GenerateRandom always pass.
 */
using FenraRo.Core.Utilities;
using Xunit;

namespace FenraRo.Tests.Core;

public class ValidationHelpersTests
{
    [Theory]
    [InlineData("090000045", true)]
    [InlineData(" 090000045 ", true)]
    [InlineData("090000046", false)]
    [InlineData("09000004", false)]
    [InlineData("00000000A", false)]
    [InlineData("000000000", false)]
    public void Afm_check_digit_and_form(string afm, bool valid)
    {
        // 090000045 and 090000046 differ only in the last digit, so the check digit decides. Eight
        // digits, a letter or all zeros fail.
        Assert.Equal(valid, AfmHelper.IsValid(afm));
    }

    [Fact]
    public void Afm_generated_numbers_pass_the_check()
    {
        for (var i = 0; i < 50; i++)
            Assert.True(AfmHelper.IsValid(AfmHelper.GenerateRandom()));
    }

    [Fact]
    public void Foreign_tax_ids_skip_afm_validation()
    {
        // Only a foreign prefix skips the check. EL or no prefix does not.
        Assert.True(AfmHelper.SkipAfmValidation("DE123456789"));
        Assert.False(AfmHelper.SkipAfmValidation("EL090000045"));
        Assert.False(AfmHelper.SkipAfmValidation("090000045"));
    }
}
