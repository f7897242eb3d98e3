using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.Finance.Supplies.Core.Models;

namespace FenraRo.Finance.Supplies.Core.Repositories
{
    /// <summary>
    /// Expense requests with their entry rows.
    /// </summary>
    public interface IAitiseisDapanonRepository
    {
        /// <summary>
        /// Despite its name this returns a deferred query, which runs only when it is enumerated.
        /// </summary>
        IQueryable<AitisiEad> GetAllAsync();
        Task<AitisiEad> GetAitisiDapanonByIdAsync(int id);
        /// <summary>
        /// Null dates or department leave that filter out.
        /// </summary>
        Task<IList<AitisiEad>> SearchAsync(int etosId, System.DateTime? from, System.DateTime? to, int? tmimaId);
        Task<IList<AitisiEad>> SearchByTmimaAsync(int etosId, int tmimaId, System.DateTime? from, System.DateTime? to);

        /// <summary>
        /// Edits the AitisiEad header along with its associated child records.
        /// </summary>
        /// <param name="obj">
        /// An <see cref="AitisiEad"/> instance representing the updated AitisiEad data.
        /// </param>
        /// <param name="eggrIds2Delete">
        /// A list of child record IDs that should be deleted as part of this operation.
        /// </param>
        /// <returns>
        /// The updated <see cref="AitisiEad"/> instance.
        /// </returns>
        Task<AitisiEad> UpdateEggrafesAsync(AitisiEad obj, IList<int> eggrIds2Delete);
    }
}
