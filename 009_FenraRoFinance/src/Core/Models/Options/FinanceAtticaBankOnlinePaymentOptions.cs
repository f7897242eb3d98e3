/*
 * Derives from the SIA option set, so it takes over its shop and key settings under its own
 * CacheTag.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;

namespace FenraRo.Finance.Core.Models.Options
{
    [OptDefinition(CacheTag = "AtticaBankOnlinePaymentOptions")]
    public class FinanceAtticaBankOnlinePaymentOptions : FinanceSiaOnlinePaymentOptions
    {
        public FinanceAtticaBankOnlinePaymentOptions() { }

    }
}
