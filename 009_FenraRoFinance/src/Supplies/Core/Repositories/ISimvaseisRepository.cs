/*
 * Declares storage for Simvasi records. It covers listing, search by SimvasiSearchCriteria,
 * tracked and no-tracking lookups, and create. Delete reports a bool, and numbering runs per
 * etosId. Two lookup lists and SimvasiThirdParties queries by criteria, afm, adam or aa complete
 * it.
 */
using FenraRo.Finance.Supplies.Bll.Simvaseis.Dtos;
using FenraRo.Finance.Supplies.Core.Models.Simvaseis;
using FenraRo.Finance.Supplies.Core.Repositories.Criteria;

namespace FenraRo.Finance.Supplies.Core.Repositories;

public interface ISimvaseisRepository {
    Task<IList<Simvasi>> GetSymvaseisAsync();
    Task<IList<Simvasi>> SearchSimvaseisAsync(SimvasiSearchCriteria criteria);
    Task<Simvasi> GetSimvasiAsync(int id);
    Task<Simvasi> GetSimvasiNoTrackingAsync(int id);
    Task<Simvasi> CreateSimvasiAsync(Simvasi entity);
    /// <summary>
    /// Removed SimvasiEggrafi and Simvasi_Synalasomenos children arrive in two typed lists. The
    /// Diagonismos and Prosfora updates instead take a single non-generic IList.
    /// </summary>
    Task<Simvasi> UpdateSimvasiAsync(Simvasi simvasi,
                                IList<SimvasiEggrafi> deletedEggrafes,
                                IList<Simvasi_Synalasomenos> deletedSynalasomenoi);
    /// <summary>
    /// Yields a bool result, whereas the deletes in the other Supplies repositories return Task or
    /// void.
    /// </summary>
    Task<bool> DeleteSimvasiAsync(int id);
    Task<int> GetNextAaAsync(int etosId);
    Task<IList<ErgasiaType>> GetErgasiaTypesAsync();
    Task<IList<KatigoriaSimvasis>> GetKatigoriesSimvasisAsync();
    Task<IList<SimvasiThirdParties>> GetSimvaseisThirdPartiesAsync(ThirdPartiesSimvaseisSearchCritiria input);
    Task<IList<SimvasiThirdParties>> GetSimvaseisThirdPartiesByAfmAsync(string afm, int etosId, DateTime? apo, DateTime? eos);
    Task<IList<SimvasiThirdParties>> GetSimvaseisThirdPartyByAdamAsync(string adam, int etosId, DateTime? apo, DateTime? eos);
    Task<IList<SimvasiThirdParties>> GetSimvaseisThirdPartyByAaAsync(int aa, int etosId, DateTime? apo, DateTime? eos);

}
