using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FluentValidation;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Validators;

/// <summary>
/// A pay-step decision carries its number and the dates of the decision and of its validity; a protocol
/// date needs its protocol number.
/// </summary>
public class ApofasiKlimakiouValidator : AbstractValidator<KlimakioApofasiDto>
{
    public ApofasiKlimakiouValidator()
    {
        RuleFor(a => a.ApofasiArithmos).NotEmpty().WithName("Αριθμός Απόφασης");
        RuleFor(a => a.ImerominiaApofasis).NotEmpty().WithName("Ημ. Απόφασης");
        RuleFor(a => a.ImerominiaIschyos).NotEmpty().WithName("Ημ. Ισχύος");
        RuleFor(a => a.ProtokolloArithmos).NotEmpty().When(a => a.ProtokolloImerominia.HasValue).WithName("Αρ. Πρωτοκόλλου");
    }
}
