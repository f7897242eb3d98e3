/*
 * Validates a leave-interval request: the leave type id and the start value must not be empty, and
 * messages use Greek field names. Both constructors only read the current user's role, from the
 * app context or from the app state service, and then apply the same two rules.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FluentValidation;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.DataModel;


namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Validators;

public class DiastimaAdeiasValidator : AbstractValidator<AitisiAdeiasDiastimaDto>
{
    public DiastimaAdeiasValidator(IAppContext appContext)
    {
        _SetCommonRules(appContext.AppUser.Role);
    }

    public DiastimaAdeiasValidator(IAppStateService appStateService)
    {
        _SetCommonRules(appStateService.User.Role);
    }
    
    private void _SetCommonRules(AppRole appRole)
    {
        RuleFor(d => d.EidosAdeiasId).NotEmpty().WithName("Είδος Αδείας");
        RuleFor(d => d.Apo).NotEmpty().WithName("Απο");
    }
}
