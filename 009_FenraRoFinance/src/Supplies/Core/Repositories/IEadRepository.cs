/*
 * Declares read-only queries over Ead data. There is a per-etosId lookup filtered by a list of
 * long kaids and a string fetched by eadId. Four EadThrirdPartyDto queries select by a criteria
 * object, ada, afm, or etosId with an optional kaid.
 */
using FenraRo.Finance.Supplies.Core.Models;
using FenraRo.Finance.Supplies.Core.Models.Desmefseis;
using FenraRo.Finance.Supplies.Core.Repositories.Criteria;

namespace FenraRo.Finance.Supplies.Core.Repositories;

public interface IEadRepository {
    Task<IList<EadYpoloipoProsDesmefsi>> GetYpoloipoProsDesmefsiAsync(int etosId, IList<long> kaids);
    Task<string> GetAitiologiaAsync(int eadId);
    Task<IList<EadThrirdPartyDto>> GetThirdPartyInfoAsync(ThirdPartiesDesmefseisInternalSearchCritiria input);
    Task<IList<ProegkrisiEggrafi>> GetPolieteisDesmefseisByEtos(int etos);
    /// <summary>
    /// apo and eos are nullable, so either date bound may be left unset.
    /// </summary>
    Task<IList<EadThrirdPartyDto>> GetThirdPartyInfoByAdaAsync(string ada, int etosId, DateTime? apo, DateTime? eos);
    Task<IList<EadThrirdPartyDto>> GetThirdPartyInfoByAfmAsync(string afm, int etosId, DateTime? apo, DateTime? eos);
    Task<IList<EadThrirdPartyDto>> GetThirdPartyInfoAsync(int etosId, long? kaid);
}
