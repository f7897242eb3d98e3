namespace FenraRo.Finance.Revenue.Core.Models.Bank
{
    /// <summary>
    /// Interface που υλοποιείται από τις υπηρεσίες ενημέρωσης κίνησης της Τράπεζας.
    /// Τυπικά προορίζεται για χρήση από βοηθητικό πρόγραμμα που θα 'ψάχνει' τις εγγραφές της κίνησης για συγκεκριμένο ΚΑ.
    /// Διαφημίστε τα services με αυτό το interface και το Etairia της ΕΔΗΔ σας.  
    /// </summary>
    public interface IBankNotificationSubscriber
    {

        /// <summary>
        /// Επιστρέφει τα πρώτα N (από το context) records που υπάρχουν στην πηγή ενημέρωσης.
        /// </summary>        
        /// <returns></returns>
        public NotificationQueryResult GetNotifications(NotificationQueryContext cntxt);
        /// <summary>
        /// Επι-μορφώνει την εγγραφή του NottificationEntry πακτέλου δεδομένων που αντιπροσωπεύει την κίνηση της τράπεζας για την συγκεκριμένη πηγή ενημέρωσης
        /// </summary>
        /// <param name="entry">Το πακέτο δεδομένων που επι-μορφώματε ως αποτέλεσμα της συγκεκριμένης κίνησης</param>
        /// <param name="args">Πρόσθετα στοιχεία που χρησιμοποιούνται για την επι-μόρφωση της εγγραφής entry</param>
        /// <param name="etosId">Το έτος στο οποίο γίνεται η συγκεκριμένη κίνηση.<br/>
        /// <remarks>Το έτος αυτό δεν αντλείται από το entry.Time αλλά είναι δηλωμένο από τον κώδικα ενορχήστρωσης σε τιμή του decimal(entry.Time).Year</remarks></param>
        /// <returns></returns>
        public NotificationEntryTranslation TranslateEntry(NotificationEntry entry, TranslateEntryArgs args,int etosId);
    }
}
