/*
 * Names one OfeilethsId, its entry ids and a single non-nullable NewHmerominiaLixis to apply to
 * them.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class UpdateLixiEggrafonKatalogouRequest
    {
        public long OfeilethsId { get; set; }
        public List<long> XrimatikoiKatalogoiEggrafesIds { get; set; }

        public DateTime NewHmerominiaLixis { get; set; }
    }
}
