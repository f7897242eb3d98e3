/*
 * Pairs an OfeilethsID with a Ypoloipo amount that may be null.
 */
namespace FenraRo.Finance.Revenue.Core.Models.Views
{
    public class YpoloipoOfeileth
    {
        public long OfeilethsID { get; set; }
        public decimal? Ypoloipo { get; set; }
    }
}
