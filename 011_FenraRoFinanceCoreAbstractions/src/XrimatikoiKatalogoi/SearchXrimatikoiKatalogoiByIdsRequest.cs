/*
 * Carries a list of long ids plus optional, nullable Skip and Length paging values.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class SearchXrimatikoiKatalogoiByIdsRequest
    {
        public IList<long> Ids { get; set; }

        public int? Skip { get; set; }

        public int? Length { get; set; }
    }
}
