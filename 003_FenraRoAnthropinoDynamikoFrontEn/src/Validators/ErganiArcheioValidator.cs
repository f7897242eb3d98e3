using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FluentValidation;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Validators;

/// <summary>
/// The ERGANI file form's required fields, the ones its page marks with an asterisk: a file type
/// other than Invalid and a description.
/// </summary>
public class ErganiArcheioValidator : AbstractValidator<ErganiArcheioDetailDto>
{
    public ErganiArcheioValidator()
    {
        RuleFor(a => a.TyposArcheiouErgani)
            .NotEqual(TyposArcheiouErgani.Invalid)
            .WithName("Τύπος Αρχείου");

        RuleFor(a => a.Perigrafi)
            .NotEmpty()
            .WithName("Περιγραφή");
    }
}
