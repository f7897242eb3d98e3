/*
 * Declares async operations on Diagrafi records: create one, fetch it or a DiagrafiEggrafi by long
 * id, and get the highest Aa for a year.
 */
using FenraRo.Finance.Revenue.Core.Models;
using System.Threading.Tasks;

namespace FenraRo.Finance.Revenue.Core.Repositories
{
    public interface IDiagrafesRepository
    {
        Task<Diagrafi> CreateDiagrafiAsync(Diagrafi diagrafi);
        Task<int> GetMaxAaAsync(int etosId);
        Task<Diagrafi> GetByIdAsync(long id);
        Task<DiagrafiEggrafi> GetEggrafiByIdAsync(long id);
    }
}
