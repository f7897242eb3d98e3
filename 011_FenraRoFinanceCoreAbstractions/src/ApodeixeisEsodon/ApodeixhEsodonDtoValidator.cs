/*
 * Sets the FluentValidation rules for an ApodeixhEsodonDto. SeiraId, HmeromhniaEkdosis,
 * EidosApodeixhsID, YpalilosID, TroposEispraxhsID and Aitiologia are always required. The three
 * Axiografo fields are required only when TroposEispraxhsID is 2, and TrapezikosLogariasmosId only
 * when it is 3.
 */
using FluentValidation;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class ApodeixhEsodonDtoValidator : AbstractValidator<ApodeixhEsodonDto>
    {
        public ApodeixhEsodonDtoValidator()
        {
            // Each rule is evaluated on its own, so one call can return several failures, each
            // with its own Greek message.
            RuleFor(request => request.SeiraId).NotEmpty().WithMessage("Το πεδίο Σειρά είναι απαραίτητο.");
            RuleFor(request => request.HmeromhniaEkdosis).NotEmpty().WithMessage("Το πεδίο Ημ. Έκδοσης είναι απαραίτητο.");
            RuleFor(request => request.EidosApodeixhsID).NotEmpty().WithMessage("Το πεδίο Είδος Απόδειξης είναι απαραίτητο.");
            RuleFor(request => request.YpalilosID).NotEmpty().WithMessage("Το πεδίο Εκδότης είναι απαραίτητο.");
            RuleFor(request => request.TroposEispraxhsID).NotEmpty().WithMessage("Το πεδίο Τρόπος Είσπραξης είναι απαραίτητο.");

            // Axiografo
            RuleFor(request => request.EidosAxiografouID).NotEmpty().When(request => request.TroposEispraxhsID == 2).WithMessage("Το πεδίο Είδος Αξιογράφου είναι απαραίτητο.");
            RuleFor(request => request.AxiografoEkdotis).NotEmpty().When(request => request.TroposEispraxhsID == 2).WithMessage("Το πεδίο Εκδότης Αξιογράφου είναι απαραίτητο.");
            RuleFor(request => request.AxiografoTrapezaID).NotEmpty().When(request => request.TroposEispraxhsID == 2).WithMessage("Το πεδίο Τράπεζα Αξιογράφου είναι απαραίτητο.");

            // Atomiko Trapezikos Logariasmos
            RuleFor(request => request.TrapezikosLogariasmosId).NotEmpty().When(request => request.TroposEispraxhsID == 3).WithMessage("Το πεδίο Λογαριασμός είναι απαραίτητο.");

            RuleFor(request => request.Aitiologia).NotEmpty().WithMessage("Το πεδίο Αιτιολογία είναι απαραίτητο.");
        }
    }
}
