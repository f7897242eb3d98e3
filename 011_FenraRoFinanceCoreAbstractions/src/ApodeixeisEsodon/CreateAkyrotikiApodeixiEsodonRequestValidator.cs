/*
 * Validates CreateAkyrotikiApodeixiEsodonRequest. It repeats the AitiologiaAkirosis rule and also
 * requires HmeromhniaEkdosis.
 */
using FluentValidation;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{

    
    public class CreateAkyrotikiApodeixiEsodonRequestValidator : AbstractValidator<CreateAkyrotikiApodeixiEsodonRequest>
    {
        public CreateAkyrotikiApodeixiEsodonRequestValidator()
        {
            RuleFor(request => request.AitiologiaAkirosis).NotEmpty().WithMessage("Το πεδίο Αιτιολογία είναι απαραίτητο.");
            // HmeromhniaEkdosis is nullable in the type but required here, so a null value fails.
            RuleFor(request => request.HmeromhniaEkdosis).NotEmpty().WithMessage("Το πεδίο Ημερομηνία είναι απαραίτητο.");
        }
    }
}
