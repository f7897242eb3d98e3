/*
 * Declares storage access for ApodeixiExodon records and their reference data. That data covers AA
 * values per tmima, ypiresia and seira, axiografo kinds, series, pliroteo axiografo and
 * third-party views. Third-party results are searched by a criteria object, by afm with optional
 * dates, or by etosId. The using aliases pin four type names to the Models.Apodeixeis types, so a
 * same-named type in another imported namespace cannot make them ambiguous.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.Finance.Supplies.Core.Models.Apodeixeis;
using FenraRo.Finance.Supplies.Core.Repositories.Criteria;
using ApodeixiExodon = FenraRo.Finance.Supplies.Core.Models.Apodeixeis.ApodeixiExodon;
using EidosAxiografouExodon = FenraRo.Finance.Supplies.Core.Models.Apodeixeis.EidosAxiografouExodon;
using PliroteoAxiografo = FenraRo.Finance.Supplies.Core.Models.Apodeixeis.PliroteoAxiografo;
using SeiraApodeixhsExodon = FenraRo.Finance.Supplies.Core.Models.Apodeixeis.SeiraApodeixhsExodon;

namespace FenraRo.Finance.Supplies.Core.Repositories
{
    public interface IApodeixeisRepository
    {
        Task<int> GetTmimaMaxAaAsync(int etosId, int tmimaId);
        /// <summary>
        /// Named for the next AA rather than a maximum, and scoped only by etosId.
        /// </summary>
        Task<int> GetNextAaKathimerinouAsync(int etosId);
        Task<int> GetYpiresiaMaxAaAsync(int etosId, int tmimaId);
        Task<int> GetMaxAABySeiraAsync(int etosID, int seiraId);
        ApodeixiExodon SaveAsync(ApodeixiExodon apodeixi);
        Task<List<EidosAxiografouExodon>> GetEidiAxiografonAsync();
        Task<EidosAxiografouExodon> GetEidosAxiografouAsync(int id);
        Task<ApodeixiExodon> GetByIdAsync(int apodeixiId);
        Task<SeiraApodeixhsExodon> GetSeiraByIdAsync(int value);
        Task<bool> IsApodeixhDyakAsync(int parastatikoID, int apodeixiID);
        Task<IList<int>> GetKrathseisPouExofleiAsync(int apodeixiId, int xepId);
        Task<IList<ApodeixiExodonThirdParties>> GetThirdPartyAsync(ThirdPartiesApodeixeisInternalSearchCritiria input);
        /// <summary>
        /// apo and eos are nullable, so callers may pass either bound as null.
        /// </summary>
        Task<IList<ApodeixiExodonThirdParties>> GetThirdPartyByAfmAsync(string afm, int etosId, System.DateTime? apo, System.DateTime? eos);
        Task<IList<ApodeixiExodonThirdParties>> GetThirdPartyByEtosAsync(int etosId);
        Task<PliroteoAxiografo> GetPliroteoAxiografoByIdAsync(int pliroteoAxiografoId);
        Task<MerosMerousParastatikou> GetMerosMerousParastatikoByIsAsync(int source);
    }
}
