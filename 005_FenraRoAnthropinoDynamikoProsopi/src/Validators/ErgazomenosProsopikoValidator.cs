/*
 * FluentValidation rules for ErgazomenosDetailDto, registered once when the validator is built.
 * Two constructors read the disabled-checks flag and the user role from different sources: an
 * IAppContext's services and user, or an IAppStateService's front-end options and user. Both pass
 * these to _SetCommonRules, so the two sources get the same rule set. Onoma, Eponimo and the pair
 * of date rules always apply. The Afm, Amka and identity-type rules apply only when checks are not
 * disabled.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities.Logic;
using FenraRo.Core.Utilities;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Validators;

public class ErgazomenosProsopikoValidator : AbstractValidator<ErgazomenosDetailDto>
{
    public ErgazomenosProsopikoValidator(IAppContext appContext)
    {
        // A missing AppOptions registration or a null Value falls back to false, so the checks
        // stay enabled.
        var isErgazomenosChecksDisabled = appContext.Services.GetService<IOptions<Configuration.AppOptions>>()?.Value
            ?.IsErgazomenosChecksDisabled ?? false;

        _SetCommonRules(isErgazomenosChecksDisabled, appContext.AppUser?.Role ?? default(AppRole));
    }

    public ErgazomenosProsopikoValidator(IAppStateService appStateService)
    {
        _SetCommonRules(appStateService.FrontEndOptions.IsErgazomenosChecksDisabled, appStateService.User.Role);
    }

    private void _SetCommonRules(bool isErgazomenosChecksDisabled, AppRole? userRole = null)
    {
        // Continue lets later rules run after an earlier rule fails, so every failing field is
        // reported in one pass.
        ClassLevelCascadeMode = CascadeMode.Continue;

        RuleFor(a => a.Onoma)
            .NotEmpty()
            .WithName("Όνομα");

        RuleFor(a => a.Eponimo)
            .NotEmpty()
            .WithName("Επώνυμο");

        if (!isErgazomenosChecksDisabled)
        {
            // Afm is required only when Katastasi is Energos. The next rule checks any non-blank
            // Afm with AfmHelper.IsValid, whatever the Katastasi. Blank values skip that check, so
            // an empty Afm yields at most the required message, never a second invalid one.
            RuleFor(a => a.Afm)
                .NotEmpty()
                .WithName("ΑΦΜ")
                .When(e => e.Katastasi == KatastasiErgazomenou.Energos);

            RuleFor(a => a.Afm)
                .Must(v => AfmHelper.IsValid(v))
                .When(v => !string.IsNullOrWhiteSpace(v.Afm))
                .WithMessage("Το ΑΦΜ δεν είναι έγκυρο");

            // Amka gets the same pair of rules as Afm: required only for Energos, and checked with
            // AmkaHelper.IsValid when not blank.
            RuleFor(a => a.Amka)
                .NotEmpty()
                .WithName("ΑΜΚΑ")
                .When(e => e.Katastasi == KatastasiErgazomenou.Energos);
            
            RuleFor(a => a.Amka)
                .Must(v => AmkaHelper.IsValid(v))
                .When(v => !string.IsNullOrWhiteSpace(v.Amka))
                .WithMessage("Το ΑΜΚΑ δεν είναι έγκυρο");
            
            // NotEmpty fails on null or the type's default value, so an id of 0 counts as missing
            // once ArithmosTaftotitas has text.
            RuleFor(a => a.EidosTaftotitasId)
                .NotEmpty()
                .When(v => !string.IsNullOrWhiteSpace(v.ArithmosTaftotitas))
                .WithMessage("Πρέπει να επιλέξετε Είδος Ταυτότητας");
        }

        // YpologismosMeImerominiaDiorismou decides which of the two dates is required. When true,
        // ImerominiaDiorismou must be set; when false, ImerominiaAnalipsisKathikontwn must be set.
        // These two rules run even when the checks are disabled.
        RuleFor(a => a.ImerominiaDiorismou)
            .NotNull()
            .When(a => a.YpologismosMeImerominiaDiorismou)
            .WithMessage("Η Ημ. Διορισμού δεν μπορεί να είναι κενή");

        RuleFor(a => a.ImerominiaAnalipsisKathikontwn)
            .NotNull()
            .When(a => !a.YpologismosMeImerominiaDiorismou)
            .WithMessage("Η Ημ. Ανάληψης Καθηκόντων δεν μπορεί να είναι κενή");
    }
}
