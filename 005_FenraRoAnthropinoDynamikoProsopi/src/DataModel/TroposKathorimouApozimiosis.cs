/*
 * Ways to set the compensation for extra hours: overtime up to 22:00, night work on working days,
 * and day or night work on Sundays and holidays, plus filling the required hours in such time.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum TroposKathorimouApozimiosis
    {
        /// <summary>
        /// Unspecified is 0, which makes it the default.
        /// </summary>
        [Description("Μη καθορισμένος")]
        Unspecified = 0,
        [Description("Yπερωριακή εργασία απογευματινών ωρών και μέχρι την 22η ώρα")]
        ApogevmatiniMexriTis22 = 1,
        [Description("Νυκτερινή εργασία εργάσιμων ημερών που παρέχεται από την 22η ώρα μέχρι την 6η πρωινή")]
        NykteriniErgasimonApo22Mexri6 = 2,
        /// <summary>
        /// 3 and 4 both cover Sundays and holidays and split at 06:00 and 22:00, while 2 covers
        /// 22:00 to 06:00 on working days.
        /// </summary>
        [Description("Εργασία ημερήσια ή νυκτερινή, σε Κυριακές και εξαιρέσιμες ημέρες, από την 6η πρωινή μέχρι την 22η ώρα")]
        ImerisiaKaiNykteriniEksairesimonApo6Mexri22 = 3,
        [Description("Εργασία ημερήσια ή νυκτερινή, σε Κυριακές και εξαιρέσιμες ημέρες, από την 22η ώρα μέχρι την 6η πρωινή")]
        ImerisiaKaiNykteriniEksairesimonApo22Mexri6 = 4,
        /// <summary>
        /// 5 and 6 concern filling the mandatory schedule rather than extra work, split into
        /// working-day nights versus Sundays and holidays.
        /// </summary>
        [Description("Συμπλήρωση υποχρεωτικού ωραρίου σε νυκτερινή εργάσιμων ημερών")]
        SymplirosiSeErgasimiNykterini = 5,
        [Description("Συμπλήρωση υποχρεωτικού ωραρίου σε ημερήσια ή νυκτερινή, που παρέχεται Κυριακές και εξαιρέσιμες ημέρες")]
        SymplirosiSeEksairesimiImerisiaKaiNykterini = 6
    }
}
