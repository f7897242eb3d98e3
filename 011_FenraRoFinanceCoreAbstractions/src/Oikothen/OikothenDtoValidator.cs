/*
 * FluentValidation rules for OikothenDto, set up in the constructor, that require SeiraId,
 * HmerominiaEkdosis, OfeilethsId, TmimaId and YpalilosId with one shared required-field message.
 */
using FluentValidation;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class OikothenDtoValidator : AbstractValidator<OikothenDto>
    {
        public OikothenDtoValidator()
        {
            // All five checked properties are nullable, and NotEmpty fails on null. {PropertyName}
            // is replaced by FluentValidation with the property's display name.
            RuleFor(request => request.SeiraId)
                .NotEmpty().WithMessage("Το πεδίο '{PropertyName}' είναι απαραίτητο.");

            // Other fields, such as YpiresiaId, Perigrafi and Entries, have no rule and pass as
            // null.
            RuleFor(request => request.HmerominiaEkdosis)
                .NotEmpty().WithMessage("Το πεδίο '{PropertyName}' είναι απαραίτητο.");

            RuleFor(request => request.OfeilethsId)
                .NotEmpty().WithMessage("Το πεδίο '{PropertyName}' είναι απαραίτητο.");

            RuleFor(request => request.TmimaId)
                .NotEmpty().WithMessage("Το πεδίο '{PropertyName}' είναι απαραίτητο.");

            RuleFor(request => request.YpalilosId)
                .NotEmpty().WithMessage("Το πεδίο '{PropertyName}' είναι απαραίτητο.");
        }
    }
}
