/*
 * Holds one catalogue DTO with a record count and two decimal sums. The Obsolete attribute makes
 * each use of this type raise a compiler warning.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    [Obsolete("New call SearchXrimatikoiKatalogoiListByTelosTagAsync returns XrimatikosKatalogosListDto")]
    public class SearchXrimatikoiKatalogoiByTelosTagResponse
    {
        public XrimatikosKatalogosDto Xk { get; set; }

        public int EggrafesCount { get; set; }

        public decimal SumSinolikoPoso { get; set; }

        public decimal SumSinolikoPosoProsBebaiosi { get; set; }
    }
}
