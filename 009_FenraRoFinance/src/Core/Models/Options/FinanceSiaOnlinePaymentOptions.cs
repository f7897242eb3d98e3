/*
 * Extends the bank base with shop identity strings and two keys, and is itself the base of the
 * Attica option set.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;

namespace FenraRo.Finance.Core.Models.Options
{
    [OptDefinition(CacheTag = "SiaOnlinePaymentOptions")]
    public class FinanceSiaOnlinePaymentOptions : FinanceBankOptions
    {
        public FinanceSiaOnlinePaymentOptions() { }

        [AppSetting]
        public string ShopID { get; set; }

        [AppSetting]
        public string ShopName { get; set; }

        /// <summary>
        /// StartKey and ApiResultKey are the only settings here flagged Encrypted; ShopID and
        /// ShopName are not.
        /// </summary>
        [AppSetting(Encrypted = true)]
        public string StartKey { get; set; }

        [AppSetting(Encrypted = true)]
        public string ApiResultKey { get; set; }

    }
}
