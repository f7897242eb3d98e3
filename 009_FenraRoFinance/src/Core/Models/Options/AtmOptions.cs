/*
 * Groups six nullable int application options under an OptDefinition labelled ATM settings. Each
 * is an AppOptValue whose label names a printout or document, and each stays null when not
 * configured.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;

namespace FenraRo.Finance.Core.Models.Options
{
    [OptDefinition(Label = "Ρυθμίσεις ΑΤΜ")]
    public class AtmOptions : SynOptions
    {
        /// <summary>
        /// Only this property ends in EggrafoId; the others use EggrafoID.
        /// </summary>
        [AppOptValue(Label = "Κατάσταση αποδείξεων είσπραξης")]
        public int? KatastasiApodixeonEggrafoId { get; set; }

        [AppOptValue(Label = "Εκτυπωτικό ειδοπ/ρίου")]
        public int? LastEidopEggrafoID { get; set; }
        

        [AppOptValue(Label = "Εκτυπωτικό τρεχουσών χρεώσεων")]
        public int? TrexousesXreoseisEggrafoID { get; set; }


        [AppOptValue(Label = "Εκτυπωτικό ενεργών διακανονισμών")]
        public int? EnergoiDiakanonismoiEggrafoID { get; set; }


        [AppOptValue(Label = "Εκτυπωτικό λίστας τιμολογίων")]
        public int? ListaTimologionEggrafoID { get; set; }

        [AppOptValue(Label = "Βεβαίωση αμοιβών από επιχειρηματική δραστηριότητα")]
        public int? BebaioshAmivonEpixDrastEggrafoID { get; set; }


    }
}
