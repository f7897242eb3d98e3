/*
 * Option set labelled govHUB that mixes application-level AppOptValue settings with one
 * UserOptValue, Username.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;

namespace FenraRo.Finance.Core.Models.Options
{
    [OptDefinition(Label = "Ρυθμίσεις govHUB")]
    public class GovhubMitroo : SynOptions
    {
        [AppOptValue(Label = "Κατάσταση")]
        public bool? Enabled { get; set; }


        [AppOptValue(Label = "Client Id")]
        public string ClientId { get; set; }


        /// <summary>
        /// In this class, Encrypted is set only on ClientSecret.
        /// </summary>
        [AppOptValue(Label = "Client Secret", Encrypted = true)]
        public string ClientSecret { get; set; }

        [AppOptValue(Label = "Δοκιμαστικό περιβάλλον")]
        public bool? TestEnvironment { get; set; }

        [AppOptValue(Label = "Βιβλίο πρωτοκόλλου")]
        public int? BiblioProtocolouId { get; set; }

      
        /// <summary>
        /// This is the only UserOptValue in the class; every other property is an AppOptValue.
        /// </summary>
        [UserOptValue(Label = "Όνομα χρήστη στη πλατφόρμα")]
        public string Username { get; set; }

    }
}
