/*
 * Checks the HR validators through their Greek messages: leave periods, report additions by role,
 * employee identity and start-date rules, and IBAN validity from data annotations.
 * FluentValidation validators are built against a fake app state that sets the role and, for one
 * case, turns checks off. Their errors are compared in the order they are raised.
 */
using System.ComponentModel.DataAnnotations;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Validators;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Validators;
using FluentValidation;
using Xunit;

namespace FenraRo.Tests.Prosopiko;

public class ProsopikoValidatorsTests
{
    /// <summary>
    /// A static constructor runs once, before the first test of the class, so every validator here
    /// already reports the localised messages. ValidatorOptions.Global is shared by the whole
    /// process, so tests in other classes see the same language manager.
    /// </summary>
    static ProsopikoValidatorsTests()
    {
        // As the HR app's Program sets it up.
        ValidatorOptions.Global.LanguageManager = new CustomLanguageManager();
    }

    [Fact]
    public void Leave_period_needs_a_kind_and_a_start_with_greek_messages()
    {
        // An empty DTO has neither a leave kind nor a start date, so two errors are expected.
        var result = new DiastimaAdeiasValidator(AppStateFake.For(AppRole.Ergazomenos)).Validate(new AitisiAdeiasDiastimaDto());

        // The order matters: the kind error comes before the start error, as the validator raises
        // them.
        Assert.Equal(new[]
        {
            "Το πεδίο 'Είδος Αδείας' είναι υποχρεωτικό.",
            "Το πεδίο 'Απο' είναι υποχρεωτικό."
        }, result.Errors.Select(e => e.ErrorMessage));
        // Filling just the kind and the start date is enough for the same validator to pass.
        Assert.True(new DiastimaAdeiasValidator(AppStateFake.For(AppRole.Ergazomenos))
            .Validate(new AitisiAdeiasDiastimaDto { EidosAdeiasId = 3, Apo = new DateTime(2025, 5, 2) }).IsValid);
    }

    [Theory]
    [InlineData(AppRole.Admin, true)]
    [InlineData(AppRole.Diacheiristis, false)]
    public void Only_administrators_add_reports(AppRole role, bool allowed)
    {
        // The report itself is filled in, so the role check is the only rule that can fail.
        var result = new ReportAddValidator(AppStateFake.For(role))
            .Validate(new ReportDto { OnomaEktypotikou = "Vevaiosi", Perigrafi = "Βεβαίωση" });

        Assert.Equal(allowed, result.IsValid);
        // A refused role gets exactly one error, the administrators-only message.
        if (!allowed)
            Assert.Equal("Η ενέργεια επιτρέπεται μόνο σε Διαχειριστές.", Assert.Single(result.Errors).ErrorMessage);
    }

    /// <summary>
    /// The expected messages are joined with "|", and an empty string means no errors. An active
    /// employee needs both ΑΦΜ and ΑΜΚΑ unless checks are disabled. A retired one needs neither,
    /// but a given ΑΦΜ is still checked. An ID number without an ID kind asks for the kind.
    /// </summary>
    [Theory]
    [InlineData(KatastasiErgazomenou.Energos, "", null, false, "Το πεδίο 'ΑΦΜ' είναι υποχρεωτικό.|Το πεδίο 'ΑΜΚΑ' είναι υποχρεωτικό.")]
    [InlineData(KatastasiErgazomenou.Energos, "", null, true, "")]
    [InlineData(KatastasiErgazomenou.Apochorisas, "", null, false, "")]
    [InlineData(KatastasiErgazomenou.Apochorisas, "090000046", null, false, "Το ΑΦΜ δεν είναι έγκυρο")]
    [InlineData(KatastasiErgazomenou.Apochorisas, "090000045", "ΑΚ123456", false, "Πρέπει να επιλέξετε Είδος Ταυτότητας")]
    public void Employee_identity_checks(KatastasiErgazomenou katastasi, string afm, string arithmosTaftotitas, bool checksDisabled, string messages)
    {
        // The names and the start date are filled, so only the identity rules in the row can raise
        // messages.
        var ergazomenos = new ErgazomenosDetailDto
        {
            Onoma = "Μαρία", Eponimo = "Νικολάου", Katastasi = katastasi, Afm = afm,
            ArithmosTaftotitas = arithmosTaftotitas, ImerominiaAnalipsisKathikontwn = new DateTime(2020, 1, 2)
        };

        var result = new ErgazomenosProsopikoValidator(AppStateFake.For(AppRole.YpallilosGrafeiouProsopikou, checksDisabled)).Validate(ergazomenos);

        // string.Join over no errors gives "", which matches the rows that expect a valid
        // employee.
        Assert.Equal(messages, string.Join("|", result.Errors.Select(e => e.ErrorMessage)));
    }

    /// <summary>
    /// The flag chooses which date the calculation uses, and so which date is required.
    /// </summary>
    [Theory]
    [InlineData(true, "Η Ημ. Διορισμού δεν μπορεί να είναι κενή")]
    [InlineData(false, "Η Ημ. Ανάληψης Καθηκόντων δεν μπορεί να είναι κενή")]
    public void Employee_needs_the_start_date_the_calculation_uses(bool meImerominiaDiorismou, string message)
    {
        // A retired employee is used so the identity fields are not required and the date rule
        // stays the single error.
        var ergazomenos = new ErgazomenosDetailDto
        {
            Onoma = "Μαρία", Eponimo = "Νικολάου", Katastasi = KatastasiErgazomenou.Apochorisas,
            YpologismosMeImerominiaDiorismou = meImerominiaDiorismou
        };

        var result = new ErgazomenosProsopikoValidator(AppStateFake.For(AppRole.YpallilosGrafeiouProsopikou)).Validate(ergazomenos);

        Assert.Equal(message, Assert.Single(result.Errors).ErrorMessage);
    }

    /// <summary>
    /// The spaced form is expected to pass and the dashed form to fail.
    /// </summary>
    [Theory]
    [InlineData("GR16 0110 1250 0000 0001 2300 695", true)]
    [InlineData("GR16-0110-1250-0000-0001-2300-695", false)]
    public void Account_iban_is_reported_valid_or_not(string iban, bool valid)
    {
        var logariasmos = new ErgazomenosLogariasmosDto { Iban = iban };

        // The last argument, true, validates every property's attributes, not only [Required], so
        // the IBAN format attribute is applied.
        Assert.Equal(valid, Validator.TryValidateObject(logariasmos, new ValidationContext(logariasmos), new List<ValidationResult>(), true));
    }
}
