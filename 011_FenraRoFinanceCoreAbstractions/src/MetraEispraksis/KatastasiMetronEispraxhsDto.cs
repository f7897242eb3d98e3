/*
 * Full form of the record: it extends the base with dispatch, cancellation, bank and audit fields
 * and its list of MetroEispraxhsDto items. A FluentValidation validator requires AA, the issue
 * date and Aitiologia.
 */
using FluentValidation;

namespace FenraRo.Finance.Core.Abstractions.MetraEispraksis;
public class KatastasiMetronEispraxhsDto : KatastasiMetronEispraxhsBaseDto
{
    public DateTime? HmeromhniaApostolhs { get; set; }
    public string AitiologiaAkyroshs { get; set; }
    public int? EtosIDEnarxi { get; set; }
    public DateTime? Enarxi { get; set; }
    public int? TrapezaID { get; set; }
    public string TrapezaPerigrafi { get; set; }
    public DateTime? CreatedOn { get; set; }
    public string CreatedBy { get; set; }

    /// <summary>
    /// Initialised so a new instance starts with an empty list rather than null.
    /// </summary>
    public List<MetroEispraxhsDto> MetraEispraxhs { get; set; } = new List<MetroEispraxhsDto>();
}


public class KatastasiMetronEispraxhsDtoValidator : AbstractValidator<KatastasiMetronEispraxhsDto>
{
    public KatastasiMetronEispraxhsDtoValidator()
    {
        // NotEmpty on an int rejects 0, the default, so an unset AA fails validation.
        RuleFor(request => request.AA)
            .NotEmpty()
            .WithMessage("Το πεδίο 'AA' είναι απαραίτητο.");
        // NotEmpty on a DateTime rejects default(DateTime), which is the value an unassigned
        // HmeromhniaEkdoshs holds.
        RuleFor(request => request.HmeromhniaEkdoshs)
            .NotEmpty()
            .WithMessage("Το πεδίο 'Ημ/νία Έκδοσης' είναι απαραίτητο.");
        // For strings NotEmpty rejects null, "" and whitespace-only text.
        RuleFor(request => request.Aitiologia)
            .NotEmpty()
            .WithMessage("Το πεδίο 'Αιτιολογία' είναι απαραίτητο.");
    }
}
