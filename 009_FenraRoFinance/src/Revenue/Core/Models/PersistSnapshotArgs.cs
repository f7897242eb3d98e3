/*
 * Carries the snapshot and filter identifiers passed in when a snapshot is persisted.
 */
namespace FenraRo.Finance.Revenue.Core.Models;

public class PersistSnapshotArgs
{
    public Guid SnapshotID { set; get; }
    public Guid FilterID { set; get; }
}
