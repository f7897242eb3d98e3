/*
 * Declares application options for debtor printouts, all tagged AppOptValue. Each property name
 * puts the printout it affects before an underscore. Nullable flags stay null until configured.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;

namespace FenraRo.Finance.Core.Models.Options
{
    [OptDefinition(Label = "Επιλογές εκτυπώσεων οφειλετών")]
    public class EktyposeisOfeiletiOptions : SynOptions
    {
        [AppOptValue(Label = "Κινήσεις Οφειλέτη - εμφάνιση Οίκοθεν Βεβαιωτικών Σημειωμάτων (Προεπιλογή)")]
        public bool? kiniseisOfeileth_ShowOikothen { get; set; }

        /// <summary>
        /// This is the only string in the set; the other three are nullable bools.
        /// </summary>
        [AppOptValue(Label = "Κινήσεις Οφειλέτη - κείμενο κενής εκτύπωσης")]
        public string kiniseisOfeileth_PerigrafiGiaKeniEktyposi { get; set; }

        [AppOptValue(Label = "Κινήσεις Οφειλέτη - εμφάνιση μηδενικών ποσών σε κενή εκτύπωση")]
        public bool? kiniseisOfeileth_EmfanisiMidenikonSeKeniEktyposi { get; set; }

        [AppOptValue(Label = "Τρέχουσες Χρεώσεις - εμφάνιση μή βεβαιωμένων οφειλών")]
        public bool? TrexousesXreoseis_ShowMiVevaiomena { get; set; }
    }
}
