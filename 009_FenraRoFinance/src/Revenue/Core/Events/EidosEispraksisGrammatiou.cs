/*
 * Collection sources for a bill, with Greek display names; the values are 1, 2 and 4, and 3 is not
 * used.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Revenue.Core.Events
{
    public enum EidosEispraksisGrammatiou
    {
        [Display(Name = "Από Αποδείξεις Είσπραξης")]
        Apodeixh = 1,

        [Display(Name = "Από Τριπλότυπα Βεβαίωσης")]
        Triplotipo = 2,

        [Display(Name = "Από Παραστατικά Εσόδων")]
        ParastatikoEsodou = 4
    }
}
