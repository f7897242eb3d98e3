/*
 * Reads TrapezikosLogariasmos accounts (by id, all of them, or by bank id), Trapeza banks,
 * TrapezikiKinisi transactions and their entries, and saves a transaction; GetById is the only
 * synchronous member.
 */
using FenraRo.Finance.Core.Models;

namespace FenraRo.Finance.Core.Repositories;

public interface ITrapezesRepository
{
    TrapezikosLogariasmos GetById(int id);

    Task<TrapezikosLogariasmos> GetLogariasmosByIdAsync(int id);

    Task<TrapezikosLogariasmos> GetLogariasmosByIdWithTrackingAsync(int id);
        
    Task<IList<TrapezikosLogariasmos>> GetAllLogariasmoiAsync();

    Task<IList<TrapezikosLogariasmos>> GetLogariasmoiByTrapezaIdAsync(int TrapezaId);
        
    Task<IList<Trapeza>> GetAllAsync();

    Task<Trapeza> GetTrapezaByIdAsync(int id);

    /// <summary>
    /// Takes no id, so which account comes back is decided entirely by the implementation.
    /// </summary>
    Task<TrapezikosLogariasmos> GetMetritaAsync();

    Task<TrapezikiKinisi> GetTrapezikiKinisiAsync(int id);

    Task<TrapezikiKinisiEggrafi> GetTrapezikiKinisiEggrafiAsync(int id);

    Task<TrapezikiKinisi> SaveTrapezikiKinisiAsync(TrapezikiKinisi trapezikiKinisi);

    Task<int> GetMaxArithmosKinisisAsync(int etosId);
}
