/*
 * Subset modes are numbered implicitly; Both is 0 and therefore the default.
 */
namespace FenraRo.Core.Models
{
    public enum SubsetRequestOperation
    {
        Both,
        OnlyCount,
        OnlyData
    }
}
