/*
 * Declares data access for Parastatiko documents. It covers creation and lookup by id, plus
 * lookups of their products, Krathsh rows and KatigoriaForou. Prokatavoles queries run by etosId
 * with optional date bounds, and third-party queries select by criteria, afm, simvasi id or
 * etosId. It also controls database triggers and runs work through a transaction method that hands
 * its IDbTransaction to two callbacks.
 */
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Supplies.Core.Datasets.Printing.Parastatika;
using FenraRo.Finance.Supplies.Core.Models.Parastatika;
using FenraRo.Finance.Supplies.Core.Models.Proionta;
using FenraRo.Finance.Supplies.Core.Models.XEP;
using FenraRo.Finance.Supplies.Core.Repositories.Criteria;
using System.Data;

namespace FenraRo.Finance.Supplies.Core.Repositories;

public interface IParastatikaRepository {
    Task<IList<Proion>> GetAllProiontaAsync();
    Task<Models.Parastatika.Parastatiko> CreateAsync(Models.Parastatika.Parastatiko entity);
    Task<IList<EidosParastatikou>> GetEidiAsync();
    Task<List<Parastatiko>> GetProkatavolesMisthodosias(int etosId, int synalasomenosId, DateTime? fromDate, DateTime? toDate);
    Task<List<Parastatiko>> GetProkatavolesMisthodosiasByAfmAsync(int etosId, string afm, DateTime? fromDate, DateTime? toDate);
    Task<List<Parastatiko>> GetProkatavolesMisthodosiasAsync(int etosId, DateTime? fromDate, DateTime? toDate);
    Task<IList<MerosParastatikou>> GetEntalmataAsync(int id);
    /// <summary>
    /// Returns void and fills the passed Dapanes_ParastatikaListDataSet in place, so the caller
    /// creates and owns the dataset and the call is synchronous.
    /// </summary>
    void FillParastatikaListBySynalId(Dapanes_ParastatikaListDataSet ds, int synalId, int currentEtosId);
    Task<Parastatiko> GetByIdAsync(int parastatikoID);
    /// <summary>
    /// The caller picks T, the shape of the object returned for parastatikoID; there is no
    /// constraint on T at this level.
    /// </summary>
    Task<T> GetByDtoByIdAsync<T>(int parastatikoID);
    Task<ProionParastatikou> GetProionParastatikouByIdAsync(int ppId);
    Task<Krathsh> GetKrathshByIdAsync(int krathshId);
    Task<KrathshParastatikou> GetKrathshParastatikouByIdAsync(int kpId);
    Task<KatigoriaForou> GetKatigoriaForou(int id);
    /// <summary>
    /// Returns the same TriggerInfo type that the enable and disable members take, so one list can
    /// be captured, disabled and later re-enabled.
    /// </summary>
    Task<IList<TriggerInfo>> GetEnabledTriggersAsync();
    Task EnableTriggersAsync(IList<TriggerInfo> triggers);
    /// <summary>
    /// Overloads taking an IDbTransaction let trigger changes join a transaction the caller already
    /// holds, such as the one ExecInTransaction passes to its callbacks.
    /// </summary>
    Task EnableTriggersAsync(IList<TriggerInfo> triggers, IDbTransaction transaction);
    Task DisableTriggersAsync(IList<TriggerInfo> triggers);
    Task DisableTriggersAsync(IList<TriggerInfo> triggers, IDbTransaction transaction);
    /// <summary>
    /// Both beforeSave and afterSave receive an IDbTransaction, matching the transaction-taking
    /// trigger overloads.
    /// </summary>
    Task ExecInTransaction(Func<IDbTransaction, Task> beforeSave, Func<IDbTransaction, Task> afterSave);
    Task<IList<ParastatikaThirdParties>> GetParastatikaThirdPartyAsync(ThirdPartiesParastatikaInternalSearchCritiria input);
    Task<IList<ParastatikaThirdParties>> GetParastatikaThirdPartyByAfmAsync(string afm, int etosId, DateTime? apo, DateTime? eos);
    Task<IList<ParastatikaThirdParties>> GetParastatikaThirdPartyBySimvasiIdAsync(int simvasiId, int etosId, DateTime? apo, DateTime? eos);
    Task<IList<ParastatikaThirdParties>> GetParastatikaThirdPartyByEtosAsync(int etosId);
}
