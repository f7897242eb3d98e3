/*
 * Validates a report before it is added: it requires an admin user, a non-empty print name and a
 * non-empty description, with Greek messages. The role comes from the app context or the app state
 * service, and both constructors apply the same rules.
 */
using FluentValidation;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Validators;

public class ReportAddValidator : AbstractValidator<ReportDto>
{
    public ReportAddValidator(IAppContext appContext)
    {
        _SetCommonRules(appContext.AppUser.Role);
    }
    public ReportAddValidator(IAppStateService appStateService)
    {
        _SetCommonRules(appStateService.User.Role);
    }

    private void _SetCommonRules(AppRole? userRole = null)
    {
        // The predicate ignores the Id value itself, so this rule fails for every role other than
        // Admin, including a null role, whatever the report contains.
        RuleFor(a => a.Id).Must(a=>userRole == AppRole.Admin).WithMessage("Η ενέργεια επιτρέπεται μόνο σε Διαχειριστές.");
        RuleFor(a=>a.OnomaEktypotikou).NotEmpty().WithName("Όνομα Εκτυπωτικού");
        RuleFor(a=>a.Perigrafi).NotEmpty().WithName("Περιγραφή");
    }
}
