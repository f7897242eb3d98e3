/*
 * Derives from the EveryPay set rather than directly from FinanceBankOptions, adding only its own
 * CacheTag.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;

namespace FenraRo.Finance.Core.Models.Options
{
    [OptDefinition(CacheTag = "PancretaBankOnlinePaymentOptions")]
    public class FinancePancretaBankOnlinePaymentOptions : FinanceEveryPayOnlinePaymentOptions
    {
        public FinancePancretaBankOnlinePaymentOptions() { }

   
    }
}
