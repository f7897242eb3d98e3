/*
 * Holds payment-wide AppSetting options and, unlike the provider classes, carries no OptDefinition
 * attribute.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;
using Newtonsoft.Json;

namespace FenraRo.Finance.Core.Models.Options
{
    public class OnlinePaymentOptions : SynOptions
    {

        /// <summary>
        /// JsonIgnore makes Newtonsoft.Json skip this flag when serializing and deserializing,
        /// while the other three properties still appear in JSON.
        /// </summary>
        [AppSetting(Label = "Επιτρέπεται η μεταβολή ποσού"), JsonIgnore]
        public bool? AllowCustomAmount { get; set; }

        [AppSetting(Label = "Προκαθορισμένος τρόπος πληρωμής")]
        public string DefaultPaymentMethodKey { get; set; }

        [AppSetting(Label = "Masterpass")]
        public bool? MasterpassEnabled { get; set; }



        [AppSetting(Label = "IsProviderThirdParty")]
        public bool? IsProviderThirdParty { get; set; }

    }
}
