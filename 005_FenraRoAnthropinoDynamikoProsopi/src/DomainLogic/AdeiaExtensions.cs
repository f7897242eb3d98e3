using System.Linq;

using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    /// <summary>
    /// Classification rules per leave type, plus revocation and yearly-limit checks used by leave
    /// requests.
    /// </summary>
    public static class AdeiaExtensions
    {
        /// <summary>
        /// Επιστρέφει true εάν ο δεδομένος τύπος αδείας απαιτεί όριο
        /// </summary>
        public static bool TyposAdeiasRequiresOrio(this TyposAdeias typosAdeias)
        {
            // Only these four types need a limit. The list overlaps
            // OriaIsAftomataYpologizomenaByDefault, so keep the two in step when adding a type.
            return typosAdeias == TyposAdeias.OrioAnaErgazomeno ||
                typosAdeias == TyposAdeias.Kanoniki ||
                typosAdeias == TyposAdeias.ScholikiGoniki ||
                typosAdeias == TyposAdeias.AstheneiaTeknou;
        }

        /// <summary>
        /// Επιστρέφει true εάν ο τύπος άδειας μπορεί να έχει ετήσιο όριο
        /// </summary>
        public static bool HasEtisioOrio(this TyposAdeias typosAdeias)
        {
            // Short sick-leave types count as having a yearly limit here.
            // EinaiTypouAnarrotikiVraxyxronia lists the same two types.
            return typosAdeias switch
            {
                TyposAdeias.OrioAnaAitisi => true,
                TyposAdeias.VraxyxroniaAnarrotikiMeGnomatefsi => true,
                TyposAdeias.VraxyxroniaAnarrotikiMeYpefthiniDilosi => true,
                _ => false
            };
        }

        /// <summary>
        /// Προσδιορίζει εάν τα όρια του συγκεκριμένου τύπου άδειας υπολογίζονται αυτόματα εξ ορισμού
        /// </summary>
        public static bool OriaIsAftomataYpologizomenaByDefault(this TyposAdeias typosAdeias)
        {
            // This is OrioAnaErgazomeno's required-limit set without OrioAnaErgazomeno, so that
            // type needs a limit that is not calculated automatically.
            return typosAdeias == TyposAdeias.Kanoniki ||
                typosAdeias == TyposAdeias.ScholikiGoniki ||
                typosAdeias == TyposAdeias.AstheneiaTeknou;
        }

        /// <summary>
        /// Κατηγοριοποιεί τον τύπο αδείας ως αναρρωτική βραχυχρόνια η όχι
        /// </summary>
        public static bool EinaiTypouAnarrotikiVraxyxronia(this TyposAdeias typosAdeias)
        {
            return typosAdeias switch
            {
                TyposAdeias.VraxyxroniaAnarrotikiMeGnomatefsi => true,
                TyposAdeias.VraxyxroniaAnarrotikiMeYpefthiniDilosi => true,
                _ => false,
            };
        }

        /// <summary>
        /// Δηλώνει εάν ο τύπος άδειας μπορεί να έχει φίλτρα
        /// </summary>
        public static bool TyposAdeiasMporeiNaEcheiFiltra(this TyposAdeias typosAdeias)
        {
            // Every type accepts filters except these two. A new enum member therefore allows
            // filters unless it is added here.
            return typosAdeias switch
            {
                TyposAdeias.ScholikiGoniki => false,
                TyposAdeias.AstheneiaTeknou => false,
                _ => true,
            };
        }

        /// <summary>
        /// Επιστρέφει true εάν κάθε διάστημα άδειας της Αίτησης έχει ανακληθεί πλήρως
        /// από αντίστοιχο διάστημα ανάκλησης
        /// </summary>
        public static bool IsAitisiAdeiaPlirosAnaklitea(this AitisiAdeiasDto aitisi)
        {
            // A null or empty request counts as not revoked.
            if (aitisi?.DiastimataAdeias is null || aitisi.DiastimataAdeias.Count == 0) { return false; }

            // This query is deferred and runs again for every leave period in the loop below.
            var diastimataAnaklisi = aitisi.DiastimataAdeias.Where(d => d.Anaklisi);
            var diastimataAdeias = aitisi.DiastimataAdeias.Where(d => !d.Anaklisi).ToList();
            // If the request holds only revocation periods, nothing is checked and the result is
            // true.
            foreach (var diastima in diastimataAdeias)
            {
                var existeiAntistoixoDiastima = diastimataAnaklisi.Any(d => d.IsAnaklisiOloklirouTouDiastimatos(diastima));
                if (!existeiAntistoixoDiastima) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Επιστρέφει true εάν το ετήσιο όριο του είδους άδειας ανά αίτηση είναι έγκυρο
        /// </summary>
        /// <param name="eidosAdeias">Το είδος άδειας με το ετήσιο όριο προς έλεγχο</param>
        /// <returns>True εάν το ετήσιο όριο είναι έγκυρο, αλλιώς false</returns>
        public static bool IsEtisioOrioForEidosAdeiaAnaAitisiValid(this EidosAdeiasDto eidosAdeias)
        {
            // Types without a yearly limit are always invalid here, whatever values they carry.
            if (eidosAdeias.TyposAdeias.HasEtisioOrio())
            {
                // With no yearly limit set, any number of limit days is accepted.
                if (eidosAdeias.EtisioOrioGiaTypoAnaAitisi.HasValue)
                {
                    // The yearly limit must cover the per-request days. For example, yearly 10 and
                    // ImeresOriou 12 is invalid; yearly 12 and 12 is valid.
                    return eidosAdeias.EtisioOrioGiaTypoAnaAitisi.Value >= eidosAdeias.ImeresOriou;
                }
                else
                {
                    return true;
                }                
            }
            return false;
        }

    }
}
