/*
 * Carries OfeilethsId, Poso, KAIDProkatv and a PraxhEidopitiriouEggrafh in Tag as one bundle, with
 * no logic of its own.
 */
namespace FenraRo.Finance.Revenue.Core.Models
{
    public class SimpsifismosProkatavolisContext
    {

        public long OfeilethsId { get; set; }

        public decimal Poso { get; set; }

        public PraxhEidopitiriouEggrafh Tag { get; set; }

        public long KAIDProkatv { get; set; }

    }
}
