/*
 * Validates each ApodeixhEsodonEggrafiDto: EidosXreosisID, ArithmosXreosis, KAID and Perigrafi
 * must be non-empty, and the four amounts are checked with NotNull.
 */
using FluentValidation;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class ApodeixhEsodonEggrafiDtoValidator : AbstractValidator<ApodeixhEsodonEggrafiDto>
    {
        public ApodeixhEsodonEggrafiDtoValidator()
        {
            RuleFor(request => request.EidosXreosisID).NotEmpty().WithMessage($"Το πεδίο Είδος Χρέωσης είναι απαραίτητο.");
            RuleFor(request => request.ArithmosXreosis).NotEmpty().WithMessage("Το πεδίο Α/Α είναι απαραίτητο.");
            // KAID is a long, so a KAID of 0 fails this rule just like a missing one.
            RuleFor(request => request.KAID).NotEmpty().WithMessage($"Το πεδίο Κ.Α. είναι απαραίτητο.");
            RuleFor(request => request.Perigrafi).NotEmpty().WithMessage($"Το πεδίο Περιγραφή είναι απαραίτητο.");
            // Poso and the three amounts after it are non-nullable decimals, so a value of 0
            // passes NotNull.
            RuleFor(request => request.Poso).NotNull().WithMessage($"Το πεδίο Ποσό είναι απαραίτητο.");
            RuleFor(request => request.PosostoFPA).NotNull().WithMessage($"Το πεδίο % Φ.Π.Α. είναι απαραίτητο.");
            RuleFor(request => request.PosoFPA).NotNull().WithMessage($"Το πεδίο Ποσό Φ.Π.Α. είναι απαραίτητο.");
            RuleFor(request => request.SinolikoPoso).NotNull().WithMessage($"Το πεδίο Σύνολο είναι απαραίτητο.");
        }
    }
}
