/*
 * Defines an option set labelled DMS with two AppSetting values, a nullable enabled flag and an
 * address string, and either may be unset.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;

namespace FenraRo.Finance.Core.Models.Options
{
    [OptDefinition(Label = "Ρυθμίσεις DMS")]
    public class DmsOptions : SynOptions
    {
        [AppSetting(Label = "Ενεργοποιημένο")]
        public bool? Enabled { get; set; }

        [AppSetting(Label = "Διεύθυνση")]
        public string DmsUrl { get; set; }
    }
}
