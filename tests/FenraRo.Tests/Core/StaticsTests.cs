/*
 * Pins the static country list, the tax-number check on strings with an optional country prefix,
 * and the amount-in-words routine, each through fixed inputs and their expected results.
 */
using FenraRo.Core.Statics;
using Xunit;

namespace FenraRo.Tests.Core;

public class StaticsTests
{
    [Fact]
    public void Countries_are_found_by_code_and_split_by_eu_membership()
    {
        var greece = DefaultCountries.GetCountryFromCode("GR");
        Assert.Equal(("Ελλάδα", "EL"), (greece.Perigrafi, greece.VatCode));
        // The EU list starts with Greece, and the EU and non-EU lists together must be as long as
        // the full list.
        Assert.Equal("GR", DefaultCountries.GetEUCountries().First().Id);
        Assert.Contains(DefaultCountries.GetEUCountries(), c => c.Id == "DE");
        Assert.DoesNotContain(DefaultCountries.GetCountriesOutsideEU(), c => c.Id == "DE");
        Assert.Equal(DefaultCountries.GetCountries().Count, DefaultCountries.GetEUCountries().Count + DefaultCountries.GetCountriesOutsideEU().Count);
        // Assert.Throws passes only on exactly Exception, not a subclass. EL is Greece's VAT code,
        // not its country code.
        Assert.Throws<Exception>(() => DefaultCountries.GetCountryFromCode("EL"));
    }

    [Theory]
    [InlineData("090000045", true)]
    [InlineData("EL090000045", true)]
    [InlineData("EL090000046", false)]
    [InlineData("DE12", true)]
    [InlineData("EL000000000", false)]
    [InlineData("EL-12345678", false)]
    public void Tin_is_checked_for_greek_numbers_only(string tin, bool valid)
    {
        // The same nine digits pass with or without EL and fail with a wrong check digit. DE12
        // passes because only Greek numbers are checked, and a dash makes an EL number fail.
        Assert.Equal(valid, tin.IsValidTinWithCountryCode());
    }

    [Fact]
    public void Greek_tin_with_gr_prefix_is_refused()
    {
        // The GR prefix throws instead of returning false.
        Assert.Throws<ArgumentException>(() => "GR090000045".IsValidTinWithCountryCode());
    }

    [Theory]
    [InlineData(0, true, "μηδέν ευρώ")]
    [InlineData(21, false, "εικοσιμία ευρώ")]
    [InlineData(221, false, "διακόσιες εικοσιμία ευρώ")]
    [InlineData(1234.5, true, "χίλια διακόσια τριαντατέσσερα ευρώ και πενήντα λεπτά")]
    public void Amount_is_written_in_words(decimal amount, bool masculine, string words)
    {
        // With the flag false, 21 and 221 come out in feminine forms. The .5 is read as fifty
        // λεπτά, and zero still names the currency.
        Assert.Equal(words, Routines.GetMoneyVerbage(amount, masculine));
    }
}
