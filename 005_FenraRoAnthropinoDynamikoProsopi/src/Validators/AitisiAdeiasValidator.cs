/*
 * Validates a leave request: the employee id must be set, and every period is checked by one
 * DiastimaAdeiasValidator, built once from the app state service and shared by all periods.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Validators;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FluentValidation;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Validators;

/// <summary>
/// A leave request names its employee, and each of its periods passes DiastimaAdeiasValidator.
/// </summary>
public class AitisiAdeiasValidator : AbstractValidator<AitisiAdeiasDto>
{
    public AitisiAdeiasValidator(IAppStateService appStateService)
    {
        _SetCommonRules(new DiastimaAdeiasValidator(appStateService));
    }

    private void _SetCommonRules(DiastimaAdeiasValidator diastimaAdeiasValidator)
    {
        // NotEmpty fails on null or on the type's default value, and its message uses this display
        // label instead of the property name.
        RuleFor(a => a.ErgazomenosId).NotEmpty().WithName("Εργαζόμενος");
        // Failures from a period are reported under an indexed path such as DiastimataAdeias[0].
        RuleForEach(a => a.DiastimataAdeias).SetValidator(diastimaAdeiasValidator);
    }
}
