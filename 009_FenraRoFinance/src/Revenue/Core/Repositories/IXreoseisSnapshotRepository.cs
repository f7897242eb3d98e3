/*
 * Declares creation and clearing of xreoseis snapshots in three groups. The first is cleared by
 * Guid. Persisted snapshots are keyed by reference date and etosId, optionally per ofeilethsId.
 * XkeInfo snapshots come with existence checks and a dirty-update call. Create calls return
 * CreateSnapshotResult and select by ofeilethsId, XreoseisSearchCriteria, date or everything.
 */
using System;
using System.Threading.Tasks;
using FenraRo.Finance.Revenue.Core.Events;
using FenraRo.Finance.Revenue.Core.Models;

namespace FenraRo.Finance.Revenue.Core.Repositories;

public interface IXreoseisSnapshotRepository
{
    void ClearXreoseisSnapshot(Guid snapshotId);

    CreateSnapshotResult CreateByOfeilethsId(long ofeilethsId, DateTime hmerAnaforas, int etosId);

    Task<CreateSnapshotResult> CreateByCriteriaAsync(XreoseisSearchCriteria criteria, int etosId);

    Task<CreateSnapshotResult> CreateByDateAsync(DateTime hmerAnaforas, int etosId);

    CreateSnapshotResult CreatePersistedByOfeilethsId(long ofeilethsId, DateTime hmerAnaforas, int etosId);

    Task<CreateSnapshotResult> CreatePersistedAllAsync(DateTime hmerAnaforas, int etosId);

    void ClearPersistedSnapshotByOfeilethsId(long ofeilethsId, DateTime hmerAnaforas, int etosId);
    void ClearPersistedByDate(DateTime hmerAnaforas, int etosId);
    void ClearAllPersistedSnapshots();
    void ClearPersistedPreviousDays();
    /// <summary>
    /// ofeilethsId is nullable here, unlike the ClearXkeInfoSnapshotByOfeilethsId method and the
    /// HasXkeInfoSnapshot overload, which require it.
    /// </summary>
    void CreateXkeInfoSnapshot(DateTime hmerAnaforas, int etosId, long? ofeilethsId);
    void ClearXkeInfoSnapshot(DateTime hmerAnaforas, int etosId);
    void ClearXkeInfoSnapshotByOfeilethsId(DateTime hmerAnaforas, int etosId, long ofeilethsId);
    bool HasXkeInfoSnapshot(DateTime hmerAnaforas, int etosId, long ofeilethsId);
    bool HasXkeInfoSnapshot(DateTime hmerAnaforas, int etosId);
    void UpdateDirtyXkeInfoSnapshot(DateTime hmerAnaforas, int etosId);
}
