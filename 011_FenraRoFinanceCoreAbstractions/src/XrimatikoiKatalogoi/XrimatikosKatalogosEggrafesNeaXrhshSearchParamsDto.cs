/*
 * Holds only XkeIds, which has no initializer and is null until set.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosEggrafesNeaXrhshSearchParamsDto
    {
        public IList<long> XkeIds { get; set; }
    }
}
