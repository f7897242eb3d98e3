/*
 * Checks the data-annotation rule on AitisiDetailDto's usage period: an end on or after the start
 * gives no error, and an end one day before the start gives two, each about the usage date.
 */
using System.ComponentModel.DataAnnotations;
using FenraRo.Auth.Core.Model.Dtos;
using Xunit;

namespace FenraRo.Tests.Auth;

public class DateCompareTests
{
    [Theory]
    [InlineData("2025-03-01", "2025-03-10", 0)]
    [InlineData("2025-03-10", "2025-03-10", 0)]
    [InlineData("2025-03-11", "2025-03-10", 2)]
    public void Usage_period_must_not_end_before_it_starts(string apo, string eos, int errors)
    {
        var dto = new AitisiDetailDto { ImerominiaChrisisApo = DateTime.Parse(apo), ImerominiaChrisisEos = DateTime.Parse(eos), PlithosKliseon = 1 };
        var results = new List<ValidationResult>();

        // Passing true makes the validator run every property attribute, not only the Required
        // ones.
        Validator.TryValidateObject(dto, new ValidationContext(dto), results, true);

        Assert.Equal(errors, results.Count);
        // PlithosKliseon is set to 1 above, so any error left must come from the dates, or this
        // check fails.
        Assert.All(results, r => Assert.StartsWith("H 'Ημερομηνία Χρήσης", r.ErrorMessage));
    }
}
