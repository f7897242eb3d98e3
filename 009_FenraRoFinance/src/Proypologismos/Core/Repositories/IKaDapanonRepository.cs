using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.Finance.Proypologismos.Core.Models.Db;

namespace FenraRo.Finance.Proypologismos.Core.Repositories
{
    /// <summary>
    /// Διεπαφή για το repository των ΚΑΕ Εξόδων του ΟΠΣ
    /// </summary>
    public interface IKaDapanonRepository
    {
        /// <summary>
        /// Επιστρέφει τα ΚΑΕ για έξοδα για το τρέχων έτος
        /// </summary>
        /// <param name="etosId">Το έτος για το οποίο γίνεται εύρεση</param>
        /// <returns>Λίστα με τα Κα εξόδων του αιτούμενου έτους</returns>
        IList<KaDapanon> GetKaTrexousasXrisis(int etosId);

        /// <summary>
        /// Async twin of the method above; keep the two overloads returning the same set.
        /// </summary>
        Task<IList<KaDapanon>> GetKaTrexousasXrisisAsync(int etosId);

        /// <summary>
        /// Overloads are distinguished only by parameter type: int means a year id, long means a
        /// row id. Passing an int id by mistake selects the year overload.
        /// </summary>
        IList<KaDapanon> GetKaPoe(int etosId);
        Task<IList<KaDapanon>> GetKaPoeAsync(int etosId);

        IList<KaDapanon> GetKA(int etosId);
        KaDapanon GetKA(string ka, int etosId);
        KaDapanon GetKA(long id);

        /// <summary>
        /// The async overloads mirror the synchronous ones and follow the same int-versus-long
        /// rule.
        /// </summary>
        Task<IList<KaDapanon>> GetKAAsync(int etosId);
        Task<KaDapanon> GetKAAsync(string ka, int etosId);
        Task<KaDapanon> GetKAAsync(long id);

        /// <summary>
        /// Returns only ids, not full entities, for the given year.
        /// </summary>
        Task<IList<long>> GetKAVivliouExodonAsync(int etosId);

        /// <summary>
        /// Φέρνει το ID του Πόρου στο Λογαριασμό της Γενικής Λογιστικής.
        /// </summary>
        /// <returns>Επιστρέφει null εάν δεν είναι δυνατό να συνδεθεί.</returns>
        Task<long?> FindKodikosGenLogAsync(long kaid);
    }
}
