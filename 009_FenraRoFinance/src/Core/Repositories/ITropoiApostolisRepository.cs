/*
 * Async read-only lookup of TroposApostolis records: the full list, or one by int id.
 */
using FenraRo.Finance.Core.Models;

namespace FenraRo.Finance.Core.Repositories;

public interface ITropoiApostolisRepository
{
    Task<IList<TroposApostolis>> GetAllAsync();

    Task<TroposApostolis> GetIdAsync(int id);
}
