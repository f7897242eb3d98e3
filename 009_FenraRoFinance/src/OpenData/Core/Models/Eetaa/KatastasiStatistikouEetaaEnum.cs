using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa
{
    /// <summary>
    /// Lifecycle of a statistic. The numeric order follows the progression, so ordinal comparisons
    /// stay meaningful only if the order is kept. The Display description of Unavailable differs
    /// from its summary.
    /// </summary>
    public enum KatastasiStatistikouEetaaEnum
    {
        /// <summary>
        /// Αρχικοποιημένο
        /// </summary>
        [Display(Description = "Δεν υπάρχει")]
        Unavailable = 0,

        /// <summary>
        /// Σε επεξεργασία
        /// </summary>
        [Display(Description = "Σε επεξεργασία")]
        Unfinalized = 1,

        /// <summary>
        /// Οριστικοποιημένο
        /// </summary>
        [Display(Description = "Οριστικοποιημένο")]
        Finalized = 2,

        /// <summary>
        /// Αναρτημένο στο portal
        /// </summary>
        [Display(Description = "Αναρτημένο")]
        Uploaded = 3
    }
}
