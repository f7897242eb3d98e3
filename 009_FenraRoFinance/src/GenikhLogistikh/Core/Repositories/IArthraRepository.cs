using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.Finance.GenikhLogistikh.Core.Models;

namespace FenraRo.Finance.GenikhLogistikh.Core.Repositories
{
    /// <summary>
    /// Contract for general-ledger articles and their reference data; most lookups are scoped by
    /// year id, so the same code can resolve to different rows in different years.
    /// </summary>
    public interface IArthraRepository
    {
        /// <summary>
        /// Επιστρέφει τον μέγιστο αύξοντα αριθμό μέσα στο αρχείο
        /// </summary>
        /// <returns>Τον μέγιστο αύξοντα αριθμό ή null αν είναι το πρώτο πονταρισμένο άρθρο</returns>
        Task<int?> GetMaxAAAsync();

        /// <summary>
        /// Επιστρέφει τον ορισμό του άρθρου που βασίζεται στον αριθμό του άρθρου
        /// </summary>
        /// <param name="eidosArthrouID">Ο αριθμός του άρθρου</param>
        Task<GenLog_EidosArthrou> GetEidosArthrouAsync(int eidosArthrouID);

        /// <summary>
        /// Επιστρέφει το άρθρο που βασίζεται στον τύπο και τον αριθμό παραστατικού, ενώ το παραστατικό γίνονται έλεγχοι για μοναδικά πεδία που πρέπει να είναι ίδια. Επίσης το παραστατικό δεν πρέπει να είναι άλλου τύπου ή άσχετο με το αρθρο.
        /// </summary>
        /// <param name="eidosArthrouId">Ο αριθμός του άρθρου</param>
        /// <param name="parastatikoID">Ο αριθμός του παραστατικού</param>
        Task<GenLog_Arthra> FindArthroAsync(int eidosArthrouId, int parastatikoID);

        /// <summary>
        /// Αποθηκεύει το άρθρο και την ημερολογιακή εγγραφή στη βάση δεδομένων
        /// </summary>
        /// <param name="arthro">Το άρθρο για αποθήκευση.</param>
        /// <exception cref="System.InvalidOperationException">Αν συμβεί σφάλμα σε ενδιάμεσο SQL </exception>
        Task SaveArthroAsync(GenLog_Arthra arthro);

        /// <summary>
        /// Διαγράφει το άρθρο και την ημερολογιακή εγγραφή από τη βάση δεδομένων
        /// </summary>
        /// <param name="id">Το ID του άρθρου</param>
        /// <exception cref="System.InvalidOperationException">Αν συμβεί σφάλμα σε ενδιάμεσο SQL </exception>
        Task DeleteArthroAsync(int id);

        /// <summary>
        /// Διαγράφει τις εγγραφές του άρθρου χωρίς να διαγράψει την ημερολογιακή εγγραφή από τη βάση δεδομένων
        /// </summary>
        /// <param name="arthroId">Το ID του άρθρου</param>
        /// <exception cref="System.InvalidOperationException">Αν συμβεί σφάλμα σε ενδιάμεσο SQL </exception>
        Task DeleteArthroEggrafesAsync(int arthroId);

        /// <summary>
        /// Επιστρέφει αν έχει Φ.Π.Α. ενεργοποιημένο στο συγκεκριμένο αποδεικτικό έσοδου
        /// </summary>
        /// <param name="kaid">Ο αποδεικτικου έσοδου</param>
        Task<bool> IsFpaEnabledOnKaEsodonAsync(long kaid);

        /// <summary>
        /// Επιστρέφει αν έχει Φ.Π.Α. ενεργοποιημένο
        /// Ελέγχονται όλοι οι λογαριασμοί
        /// </summary>
        Task<bool> IsFpaEnabled();

        /// <summary>
        /// Λίστα με την ταυτότητα των ΚΑΕ που έχει Φ.Π.Α. ενεργοποιημένο
        /// </summary>
        Task<IList<long>> FpaEnabledKAIDs();

        /// <summary>
        /// Φέρνει την εγγραφή από τον λογαριασμό Γενικής Λογιστικής με βάση τον κωδικό του πόρου
        /// </summary>
        /// <param name="genLogID">Ο κωδικός του πόρου</param>
        /// <returns>Την εγγραφή </returns>
        Task<GenLog_KATable> GetGenLogByIdAsync(long genLogID);

        /// <summary>
        /// Επιστρέφει τους πόρους που αποτελούν παιδιά στον πόρο που δίδεται
        /// </summary>
        Task<List<GenLog_KATable>> GetChildrenAsync(long genLogID);

        /// <summary>
        /// Βρίσκει πόρο στο Λογαριασμό Γενικής Λογιστικής με τον Κωδικό &amp; Έτος
        /// </summary>
        /// <param name="kodikos">Ο Κωδικός του πόρου</param>
        /// <param name="etosId">To Έτος του πόρου</param>
        Task<GenLog_KATable> FindGenLogByKodikos(string kodikos, int etosId);

        /// <summary>
        /// Επιστρέφει τον κωδικό του Πόρου Μετρητών στον λογαριασμό της Γενικής Λογιστικής, με περίπτωση του να υπάρχει περισσότερους από έναν να επιστρέφει το πρώτο κατά αλφαβητική σειρά του ΑΑ.
        /// </summary>
        /// <param name="etosId">Ο κωδικός του Έτους</param>
        Task<long?> GetGenLogIDMetritonAsync(int etosId);

        /// <summary>
        /// Επιστρέφει πίνακα με τις κατηγορίες οφειλετών
        /// </summary>
        /// <param name="etosId">Ο κωδικός του Έτους</param>
        Task<IList<GenLog_KathgoriaOfeileth>> GetGenLog_KatigoriesOfeileton(int etosId);

        /// <summary>
        /// Επιστρέφει την εγγραφή της κατηγορίας οφειλέτη
        /// </summary>
        /// <param name="katigoriaOfeilethId"></param>
        /// <param name="etosId"></param>
        Task<GenLog_KathgoriaOfeileth> GetGenLog_KathgoriaOfeileth(int katigoriaOfeilethId, int etosId);

        /// <summary>
        /// Επιστρέφει πίνακα με τις εισπράξεις-πληρωμές του σεναρίου χρήσης κωδικού
        /// </summary>
        /// <param name="senarioId">Ο κωδικός του σεναρίου</param>
        /// <param name="etosId">Ο κωδικός του Έτους</param>
        Task<List<GenLog_SenariaXrisisKodikon>> GetSenarioEggrafesAsync(int senarioId, int etosId);

        /// <summary>
        /// Επιστρέφει το επίποδο του σεναρίου
        /// </summary>
        /// <param name="senarioId">Ο κωδικός του σεναρίου</param>
        Task<GenLog_EidosSenariouXrisisKodikon> GetEidosSenariouAsync(int senarioId);

        /// <summary>
        /// Επιστρέφει τις επιλογές του Ημερολογίου της Γενικής Λογιστικής
        /// </summary>
        /// <param name="etosId">Ο κωδικός του Έτους</param>
        Task<GenLog_Options> GetOptionsAsync(int etosId);

        /// <summary>
        /// Επιστρέφει πίνακα με τους τύπους άυλων εσόδων
        /// </summary>
        /// <param name="etosId">Ο κωδικός του Έτους</param>
        Task<List<GenLog_EidosAxiografouEsodon>> GetEidiAxiografonEsodonAsync(int etosId);

        /// <summary>
        /// Επιστρέφει πίνακα με τους τρόπους εισπράξεις εσόδων
        /// </summary>
        /// <param name="etosId">Ο κωδικός του Έτους</param>
        Task<List<GenLog_TroposEispraxhsEsodon>> GetTropoiEispraxisEsodonAsync(int etosId);

        /// <summary>
        /// Επιστρέφει πίνακα με τους τραπεζικούς λογαριασμούς
        /// </summary>
        /// <param name="etosId">Ο κωδικός του Έτους</param>
        Task<List<GenLog_TrapezikosLogariasmos>> GetTrapezikoiLogariasmoiAsync(int etosId);

        /// <summary>
        /// Επιστρέφει τις κατηγορίες προμηθευτών
        /// </summary>
        /// <param name="etosId">Ο κωδικός του Έτους</param>
        Task<List<GenLog_KathgoriaPromithefti>> GetKatigoriesPromitheftonAsync(int etosId);

        /// <summary>
        /// Επιστρέφει τις κατηγορίες προφορέων
        /// </summary>
        /// <param name="etosId">Ο κωδικός του Έτους</param>
        Task<List<GenLog_KathgoriaForou>> GetKatigoriesForouAsync(int etosId);

        /// <summary>
        /// Επιστρέφει τον συναλλασσόμενο του Λογαριασμού Γενικής Λογιστικής με βάση τον κωδικός του
        /// </summary>
        /// <param name="etosId">Ο κωδικός του Έτους</param>
        /// <param name="synalId">Ο κωδικός του Συναλλασσόμενου</param>
        Task<GenLog_Synalasomenoi> GetSynalasomenosAsync(int synalId, int etosId);

        /// <summary>
        /// Προχωρεί σε ενημέρωση ή εισαγωγή του πόρου στον Λογαριασμό Γενικής Λογιστικής
        /// </summary>
        /// <param name="parent">Πόρος &amp; Τροποποιήσεις</param>
        Task UpdateGenLogAsync(GenLog_KATable parent);

        /// <summary>
        /// Δημιουργεί νέο πόρο στον λογαριασμό Γενικής Λογιστικής
        /// </summary>
        /// <param name="newGenLog">Ο νέος πόρος</param>
        Task CreateGenLogAsync(GenLog_KATable newGenLog);

        /// <summary>
        /// Επιστρέφει τους διαθέσιμους τρόπους πληρωμής
        /// </summary>
        /// <param name="etosId">Ο κωδικός του Έτους</param>
        Task<List<GenLog_TroposPliromis>> GetTropoiPliromisAsync(int etosId);

        /// <summary>
        /// Επιστρέφει το ID του πόρου στον Λογαριασμό Γενικής Λογιστικής με βάση το ΚΑΕ, στην περίπτωση που υπάρχουν πολλοί το πρώτο
        /// </summary>
        /// <param name="ka">KΑΕ</param>
        /// <param name="etosId">Ο κωδικός του Έτους</param>
        Task<long?> GetGenLogByKaEsodonPoe(string ka, int etosId);
    }
}
