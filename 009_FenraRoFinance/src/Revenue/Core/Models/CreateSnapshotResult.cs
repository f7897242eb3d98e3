/*
 * Carries the two identifiers and two counts returned after a snapshot is created.
 */
namespace FenraRo.Finance.Revenue.Core.Models;

public class CreateSnapshotResult
{
    public Guid SnapshotID { set; get; }
    public Guid FilterID { set; get; }
    public int RowCount { set; get; }
    public int OfeiletesCount { set; get; }
}
