using System.Data;

namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Typed DataSet of a debtor's charges.
/// </summary>
public class OfeilethsDataset : DataSet
{
    public class XreoseisOfeilethRow : DataRow
    {
        internal XreoseisOfeilethRow(DataRowBuilder rb) : base(rb)
        {
        }
    }
}
