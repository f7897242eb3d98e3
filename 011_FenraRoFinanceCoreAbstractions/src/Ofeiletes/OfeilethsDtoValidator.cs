/*
 * FluentValidation rules for OfeilethsDto, registered in the constructor, that require Eponymia,
 * AFM, DoyId and KatigoriaId and share one required-field message.
 */
using FluentValidation;

namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class OfeilethsDtoValidator : AbstractValidator<OfeilethsDto>
    {
        public OfeilethsDtoValidator()
        {
            // For strings, NotEmpty rejects null, empty and whitespace-only values, and
            // FluentValidation replaces {PropertyName} with the property's display name.
            RuleFor(request => request.Eponymia)
                .NotEmpty().WithMessage("Το πεδίο '{PropertyName}' είναι απαραίτητο.");

            RuleFor(request => request.AFM)
                .NotEmpty().WithMessage("Το πεδίο '{PropertyName}' είναι απαραίτητο.");

            // For the nullable ids DoyId and KatigoriaId, a null value fails NotEmpty.
            RuleFor(request => request.DoyId)
                .NotEmpty().WithMessage("Το πεδίο '{PropertyName}' είναι απαραίτητο.");

            RuleFor(request => request.KatigoriaId)
                .NotEmpty()
                .WithMessage("Το πεδίο '{PropertyName}' είναι απαραίτητο.");
        }
    }
}
