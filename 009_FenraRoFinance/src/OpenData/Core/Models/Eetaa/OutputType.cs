/*
 * Report output formats; no member has the value 0, so a default value is unnamed.
 */
namespace FenraRo.Finance.OpenData.Core.Models.Eetaa
{
    public enum OutputType
    {
        XML = 1,
        CSV = 2
    }
}
