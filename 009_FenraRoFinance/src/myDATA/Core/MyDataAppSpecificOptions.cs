/*
 * Defines the myDATA settings group, registered under the class name as its own tag with a Greek
 * label. The organisation's user id and subscription key sit beside a second pair for an
 * accountant or legal-entity representative. Alongside them are an overall enable flag, a
 * test-environment switch with its test tax number, and three switches for sending triplotipa.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;
using System.Security.Cryptography;
using FenraRo.Finance.Core;

namespace FenraRo.Finance.myDATA.Core
{
    [OptDefinition(CacheTag = nameof(MyDataAppSpecificOptions), Label = "Ρυθμίσεις myDATA")]
    public class MyDataAppSpecificOptions : SynOptions
    {
        /// <summary>
        /// Every setting below uses this tag, so all ten values share "MyDataOptions" rather than
        /// the class-name tag given on the class attribute.
        /// </summary>
        const string cacheTag = "MyDataOptions";

        /// <summary>
        /// Keys come from nameof, so renaming a property also renames the key its stored value is
        /// looked up by.
        /// </summary>
        [AppSetting(CacheTag = cacheTag, Key = nameof(AadeUserId), Label = "Όνομα χρήστη για οργανισμό")]
        public string? AadeUserId { get; set; }

        [AppSetting(CacheTag = cacheTag, Key = nameof(OcpApimSubscriptionKey), Label = "Subscription key για οργανισμό")]
        public string? OcpApimSubscriptionKey { get; set; }

        [AppSetting(CacheTag = cacheTag, Key = nameof(MyDataEnabled), Label = "Ενεργοποιημένο")]
        public bool MyDataEnabled { get; set; }

        [AppSetting(CacheTag = cacheTag, Key = nameof(TestMode), Label = "Δοκιμαστικό περιβάλλον")]
        public bool TestMode { get; set; }

        [AppSetting(CacheTag = cacheTag, Key = nameof(TestModeAfm), Label = "Δοκιμαστικό ΑΦΜ")]
        public string? TestModeAfm { get; set; }

        /// <summary>
        /// A separate credential pair for acting on the organisation's behalf, kept apart from the
        /// organisation's own pair above.
        /// </summary>
        [AppSetting(CacheTag = cacheTag, Key = nameof(ThirdPersonAadeUserId), Label = "Όνομα χρήστη για λογιστή/εκπρόσωπο Ν.Π.")]
        public string? ThirdPersonAadeUserId { get; set; }

        [AppSetting(CacheTag = cacheTag, Key = nameof(ThirdPersonOcpApimSubscriptionKey), Label = "Subscription key για λογιστή/εκπρόσωπο Ν.Π.")]
        public string? ThirdPersonOcpApimSubscriptionKey { get; set; }

        [AppSetting(CacheTag = cacheTag, Key = nameof(MyDataEnabledForTriplotipa), Label = "Αποστολή τριπλοτύπων βεβαίωσης/διαγραφών/παραγραφών")]
        public bool MyDataEnabledForTriplotipa { get; set; }

        [AppSetting(CacheTag = cacheTag, Key = nameof(TriplotipaSendZeroVat), Label = "Αποστολή τριπλοτύπων βεβαίωσης με μηδενικό ΦΠΑ")]
        public bool TriplotipaSendZeroVat { get; set; }

        [AppSetting(CacheTag = cacheTag, Key = nameof(TriplotipaSendEpanavevaiosi), Label = "Αποστολή τριπλοτύπων επαναβεβαίωσης")]
        public bool TriplotipaSendEpanavevaiosi { get; set; }
    }
}
