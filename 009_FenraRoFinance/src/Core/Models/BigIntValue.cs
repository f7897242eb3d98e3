/*
 * Holder for a single long, read into its Value property.
 */
namespace FenraRo.Finance.Core.Models;

public class BigIntValue
{
    public long Value { set; get; }
}
