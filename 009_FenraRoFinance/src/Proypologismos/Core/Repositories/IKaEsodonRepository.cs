using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.Finance.Proypologismos.Core.Models.Db;

namespace FenraRo.Finance.Proypologismos.Core.Repositories
{
    /// <summary>
    /// Διεπαφή για το repository των ΚΑΕ Εσόδων του ΟΠΣ
    /// </summary>
    public interface IKaEsodonRepository
    {
        /// <summary>
        /// Επιστρέφει τα ΚΑΕ για έσοδα για το τρέχων έτος
        /// </summary>
        /// <param name="etosId">Το έτος για το οποίο γίνεται εύρεση</param>
        /// <returns>Λίστα με τα Κα εσόδων του αιτούμενου έτους</returns>
        IList<KaEsodon> GetKaTrexousasXrisis(int etosId);

        /// <summary>
        /// Async twin; it must return the same rows as GetKaTrexousasXrisis.
        /// </summary>
        Task<IList<KaEsodon>> GetKaTrexousasXrisisAsync(int etosId);

        IList<KaEsodon> GetKaProtisVevaiosisPoe(int etosId);
        Task<IList<KaEsodon>> GetKaProtisVevaiosisPoeAsync(int etosId);

        /// <summary>
        /// As with expenses, an int argument is a year id and a long argument is a row id.
        /// </summary>
        IList<KaEsodon> GetKA(int etosId);
        KaEsodon GetKA(string ka, int etosId);
        KaEsodon GetKA(long id);

        Task<IList<KaEsodon>> GetKAAsync(int etosId);
        Task<KaEsodon> GetKAAsync(string ka, int etosId);
        Task<KaEsodon> GetKAAsync(long id);

        /// <summary>
        /// Takes no year argument, unlike the other lookups in this interface.
        /// </summary>
        Task<IList<long>> GetKAXrimatikouYpoloipouIdsAsync();

        /// <summary>
        /// Φέρνει το ID του Πόρου στο Λογαριασμό της Γενικής Λογιστικής.
        /// </summary>
        /// <returns>Επιστρέφει null εάν δεν είναι δυνατό να συνδεθεί.</returns>
        Task<long?> FindKodikosGenLogAsync(long kaid);


        /// <summary>
        /// Επιστρέφει το ID του ΚΑ συσχετισμένου με ΚΑ εσόδων εναλλακτικών πηγών χρηματοδότησης.        
        /// </summary>        
        Task<IList<long>> GetKAEpanavevaiosisIdsAsync();
        /// <summary>
        /// Επιστρέφει τα προϋπολογιστικά ΚΑ εσόδων που αντιστοιχούν 
        /// </summary>
        /// <param name="KaIds">Τα ID των προϋπολογιστικών ΚΑ εσόδων που αναζητούνται</param>        
        /// <returns>Dictionary με το id του ΚΑ ως key και το αντίστοιχο ΚΑ ως value.</returns>
        Task<IDictionary<long,KaEsodon>> GetKaEsodonFromPreviousXrisiAsync(ICollection<long> KaIds);
    }
}
