/*
 * Declares max-AA queries per etosId paired with a tmima or seira id, and a save for Xep.
 * Xrimatodotisi lookups run per etosId. EntalmataThirdParties queries select by criteria, afm, ada
 * or etosId.
 */
using FenraRo.Finance.Supplies.Core.Models.XEP;
using FenraRo.Finance.Supplies.Core.Models.Xrimatodotiseis;
using FenraRo.Finance.Supplies.Core.Repositories.Criteria;

namespace FenraRo.Finance.Supplies.Core.Repositories;

public interface IXepRepository {
    Task<int> GetTmimaMaxAaAsync(int etosId, int tmimaId);
    /// <summary>
    /// Also keyed by etosId and tmimaId, the same parameters as the tmima query above.
    /// </summary>
    Task<int> GetYpiresiaMaxAaAsync(int etosId, int tmimaId);
    Task<int> GetMaxAABySeiraAsync(int etosID, int seiraId);
    /// <summary>
    /// Returns a Xep rather than a Task, so the caller gets the result synchronously.
    /// </summary>
    Xep SaveAsync(Xep xep);
    Task<Xrimatodotisi> GetIdioPoroiTaktikaAsync(int etosId); // taktiki
    Task<Xrimatodotisi> GetEktaktaAnideikeftaAsync(int etosId);
    Task<IList<EntalmataThirdParties>> GetThirdPartyAsync(ThirdPartiesEntalmataInternalSearchCritiria internalInput);
    Task<IList<EntalmataThirdParties>> GetThirdPartyByAfmAsync(string afm, int etosId, DateTime? apo, DateTime? eos);
    Task<IList<EntalmataThirdParties>> GetThirdPartyByAdaAsync(string ada, int etosId, DateTime? apo, DateTime? eos);
    Task<IList<EntalmataThirdParties>> GetThirdPartyByEtosAsync(int etosId);
}
