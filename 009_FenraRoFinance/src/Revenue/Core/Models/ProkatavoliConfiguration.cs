/*
 * Declares an option set tagged ProkatavolesOptions for caching, whose AppOptValue properties hold
 * ids. The two text properties are fixed constants and are not option values.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;
using FenraRo.Finance.Core;

namespace FenraRo.Finance.Revenue.Core.Models
{
    [OptDefinition(CacheTag = "ProkatavolesOptions")]
    public class ProkatavoliConfiguration : SynOptions
    {
        [AppOptValue]
        public int? GrammatioSimpsifismouAitiologiaID { get; set; }

        /// <summary>
        /// Unlike its neighbours this id is a plain int, so it defaults to 0 instead of null when
        /// no value has been set.
        /// </summary>
        [AppOptValue]
        public int GrammatioSimpsifismouSeiraID { get; set; }

        [AppOptValue]
        public int? TriplotipoSimpsifismouAitiologiaID { get; set; }

        [AppOptValue]
        public int? TriplotipoSimpsifismouSeiraID { get; set; }

        [AppOptValue]
        public int? ApodeixhSeiraID { get; set; }

        [AppOptValue]
        public long? KAID { get; set; }

        [AppOptValue]
        public int? TriplotipoSeiraID { get; set; }
        [AppOptValue]
        public int? TriplotipoAitiologiaID { get; set; }

        [AppOptValue]
        public int? GrammatioSeiraID { get; set; }

        [AppOptValue]
        public int? GrammatioAitiologiaID { get; set; }

        /// <summary>
        /// This property has no AppOptValue and no setter, so its text is constant and cannot be
        /// changed through the options. AitiologiaApodeixhs below works the same way.
        /// </summary>
        public string AitiologiaApodeixhsSympsifismou
        {
            get
            {
                return "Συμψηφισμός προκαταβολής";
            }
        }
        public string AitiologiaApodeixhs
        {
            get
            {
                return "Προκαταβολή";
            }
        }

    }
}
