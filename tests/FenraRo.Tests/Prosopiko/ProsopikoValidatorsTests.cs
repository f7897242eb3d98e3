using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Validators;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FluentValidation;
using Xunit;

namespace FenraRo.Tests.Prosopiko;

public class ProsopikoValidatorsTests
{
    static ProsopikoValidatorsTests()
    {
        // As the HR app's Program sets it up.
        ValidatorOptions.Global.LanguageManager = new CustomLanguageManager();
    }

    [Fact]
    public void Leave_period_needs_a_kind_and_a_start_with_greek_messages()
    {
        var result = new DiastimaAdeiasValidator(AppStateFake.For(AppRole.Ergazomenos)).Validate(new AitisiAdeiasDiastimaDto());

        Assert.Equal(new[]
        {
            "Το πεδίο 'Είδος Αδείας' είναι υποχρεωτικό.",
            "Το πεδίο 'Απο' είναι υποχρεωτικό."
        }, result.Errors.Select(e => e.ErrorMessage));
        Assert.True(new DiastimaAdeiasValidator(AppStateFake.For(AppRole.Ergazomenos))
            .Validate(new AitisiAdeiasDiastimaDto { EidosAdeiasId = 3, Apo = new DateTime(2025, 5, 2) }).IsValid);
    }

    [Theory]
    [InlineData(AppRole.Diacheiristis, true)]
    [InlineData(AppRole.YpallilosGrafeiouProsopikou, false)]
    public void Only_administrators_add_reports(AppRole role, bool allowed)
    {
        var result = new ReportAddValidator(AppStateFake.For(role))
            .Validate(new ReportDto { OnomaEktypotikou = "Vevaiosi", Perigrafi = "Βεβαίωση" });

        Assert.Equal(allowed, result.IsValid);
        if (!allowed)
            Assert.Equal("Η ενέργεια επιτρέπεται μόνο σε Διαχειριστές.", Assert.Single(result.Errors).ErrorMessage);
    }
}
