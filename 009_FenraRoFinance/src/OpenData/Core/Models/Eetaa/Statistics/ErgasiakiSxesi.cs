/*
 * Employment relationship categories, each with a Greek description read through the
 * DataAnnotations Display attribute. Values 1 to 6 are consecutive, and the special category
 * stands apart at 99.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    public enum ErgasiakiSxesi
    {
        [Display(Description = "Μόνιμοι")]
        MONIMOI = 1,

        [Display(Description = "Αορίστου χρόνου")]
        IDAX = 2,

        [Display(Description = "Ορισμένου χρόνου")]
        IDOX = 3,

        [Display(Description = "Συμβασιούχος")]
        SYMBASH = 4,

        [Display(Description = "Δικηγόροι")]
        DIKHGOROI = 5,

        [Display(Description = "Stage")]
        STAGE = 6,

        [Display(Description = "Ειδική κατηγορία")]
        SPECIAL = 99
        
    }

}
