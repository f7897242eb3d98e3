/*
 * Checks an AkyrosiApodeixiEsodonRequest with FluentValidation and fails with a Greek message when
 * AitiologiaAkirosis is null, empty or whitespace.
 */
using FluentValidation;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{


    public class AkyrosiApodeixiEsodonRequestValidator : AbstractValidator<AkyrosiApodeixiEsodonRequest>
    {
        public AkyrosiApodeixiEsodonRequestValidator()
        {
            RuleFor(request => request.AitiologiaAkirosis).NotEmpty().WithMessage("Το πεδίο Αιτιολογία είναι απαραίτητο.");

        }
    }
}
