/*
 * Declares storage for DeltioApothikis records and their eggrafes. It covers listing, search
 * through IDeltiaApothikisSearchCriteria, tracked and no-tracking lookups, and create. Update
 * takes a typed list of removed eggrafes, and delete reports a bool. It also reads lookup lists,
 * including SkoposDiakinisis from the Supplies models. Two next-number queries and two getters for
 * a default EidosDeltiouApothikis round it out.
 */
using FenraRo.Finance.Core.Abstractions.Warehouse;
using FenraRo.Finance.Warehouse.Core.Models.Db;

namespace FenraRo.Finance.Warehouse.Core.Repositories;

public interface IDeltioApothikisRepository {
    Task<IList<DeltioApothikis>> GetDeltiaApothikisAsync();
    Task<DeltioApothikis> GetDeltioApothikisByIdAsync(int id);
    Task<DeltioApothikis> GetDeltioApothikisByIdAsNoTrackingAsync(int id);
    Task<IList<DeltioApothikis>> SearchDeltiaApothikisAsync(IDeltiaApothikisSearchCriteria searchCriteria);
    Task<IList<DeltioApothikisEggrafi>> GetEggrafesDeltiouApothikisAsync(int deltioApothikisId);
    Task<DeltioApothikisEggrafi> GetEggrafiDeltiouApothikisByIdAsync(int id);
    Task<IList<EidosDeltiouApothikis>> GetEidiDeltiouApothikisAsync();
    Task<IList<Supplies.Core.Models.Parastatika.SkoposDiakinisis>> GetSkopousDiakinisisAsync();
    Task<IList<TyposEidousDeltiouApothikis>> GetTypousEidousDeltiouApothikisAsync();
    /// <summary>
    /// Removed eggrafes are passed separately from the deltio, so the caller must gather them
    /// before calling.
    /// </summary>
    Task<DeltioApothikis> UpdateDeltioApothikisAsync(DeltioApothikis deltioApothikis, System.Collections.Generic.IList<DeltioApothikisEggrafi> deletedEggrafes);
    Task<DeltioApothikis> CreateDeltioApothikisAsync(DeltioApothikis deltioApothikis);
    Task<bool> DeleteDeltioApothikisAsync(int id);
    /// <summary>
    /// This number is keyed by seira, etosId and eidosDeltiouId together.
    /// GetNextAAKatholikouDeltiouApothikisAsync takes etosId alone, so the two sequences have
    /// different scopes.
    /// </summary>
    Task<int> GetNextAADeltiouApothikisAsync(string seira, int etosId, int eidosDeltiouId);
    Task<int> GetNextAAKatholikouDeltiouApothikisAsync(int etosId);

    /// <summary>
    /// Neither default getter takes an argument, so each returns one EidosDeltiouApothikis chosen
    /// by the implementation.
    /// </summary>
    Task<EidosDeltiouApothikis> GetDefaultEidosGiaDeltiaAnalosisAsync();
    Task<EidosDeltiouApothikis> GetDefaultEidosGiaDeltiaEndodiakinisisAsync();
}
