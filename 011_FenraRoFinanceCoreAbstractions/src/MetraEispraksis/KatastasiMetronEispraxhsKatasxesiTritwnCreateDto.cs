/*
 * A create payload with a single Perigrafi. Its validator rejects null, empty or whitespace-only
 * Perigrafi and returns the Greek required-field message.
 */
using FluentValidation;

namespace FenraRo.Finance.Core.Abstractions.MetraEispraksis;
public class KatastasiMetronEispraxhsKatasxesiTritwnCreateDto
{
    public string Perigrafi { get; set; }
}


public class KatastasiMetronEispraxhsKatasxesiTritwnCreateDtoValidator : AbstractValidator<KatastasiMetronEispraxhsKatasxesiTritwnCreateDto>
{
    public KatastasiMetronEispraxhsKatasxesiTritwnCreateDtoValidator()
    {
        RuleFor(request => request.Perigrafi)
            .NotEmpty()
            .WithMessage("Το πεδίο 'Περιγραφή' είναι απαραίτητο.");
    }
}
