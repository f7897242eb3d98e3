/*
 * Async read-only access to TroposPliromis records, either as a full list or one by int id.
 */
using FenraRo.Finance.Core.Models;

namespace FenraRo.Finance.Core.Repositories;

public interface ITropoiPliromisRepository
{
    Task<IList<TroposPliromis>> GetTropousPliromisAsync();

    Task<TroposPliromis> GetTroposPliromisByIdAsync(int id);
}
