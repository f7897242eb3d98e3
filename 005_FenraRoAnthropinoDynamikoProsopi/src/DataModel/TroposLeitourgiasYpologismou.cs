/*
 * How salary step and grade are calculated: step and grade, step only, fixed step, none, not
 * calculated, or with grade.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum TroposLeitourgiasYpologismou
    {
        [Description("Υπολογισμός Μ.Κ και Βαθμού")]
        YpologismosMkKaiVathmou = 1,

        [Description("Υπολογισμός Μ.Κ Μόνο")]
        YpologismosMkMono = 2,

        [Description("Σταθερό Μ.Κ")]
        StahtheroMk = 3,

        /// <summary>
        /// ChorisYpologismo (4) and DenYpologizetai (5) have close labels, so branch on the value.
        /// </summary>
        [Description("Χωρίς Υπολογισμό")]
        ChorisYpologismo = 4,
        [Description("Δεν Υπολογίζεται")]
        DenYpologizetai = 5,
        [Description("Υπολογισμός με Βαθμό")]
        YpologismosMeVathmou = 6
    }
}
