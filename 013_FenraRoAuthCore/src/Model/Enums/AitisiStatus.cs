/*
 * Four states, Initial through Rejected, numbered 1 to 4, with Greek display names that
 * ToDescription returns.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Enums;

public enum AitisiStatus
{
    [Display(Name = "Νέο")]
    Initial = 1,

    [Display(Name = "Σε επεξεργασία")]
    InProgress = 2,

    [Display(Name = "Εγκρίθηκε")]
    Accepted = 3,

    [Display(Name = "Απορρίφθηκε")]
    Rejected = 4,
}
