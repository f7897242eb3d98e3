/*
 * SuperAdmin is 1 and the unnumbered members follow, so FinanceUser is 2 and Civilian is 3;
 * Display holds the names and the Greek descriptions.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core;

public enum AppRoles
{
    [Display(Name = nameof(SuperAdmin))]
    SuperAdmin = 1,
    
    [Display(Name = "TaldevelUser.Finance", Description = "Υπάλληλος")]
    FinanceUser,
    
    [Display(Name = nameof(Civilian), Description = "Χρήστης διαδικτύου")]
    Civilian
};
