using FenraRo.Core.EntityFramework.OptionDefinition;

namespace FenraRo.Finance.Core.Models.Options
{
    [OptDefinition(Label = "Ρυθμίσεις Ηλεκτρονικών Ειδοποιητηρίων")]
    public class eEidopoiitiriaOptions : SynOptions
    {
        /// <summary>
        /// A plain bool, unlike the nullable Enabled flags in the other options, so it is false
        /// until set and never null.
        /// </summary>
        [AppOptValue(Label = "Ενεργοποιημένο")]
        public bool Enabled { get; set; }

        [AppOptValue(Label = "Εκτυπωτικό")]
        public int? ReportId { get; set; }

        /// <summary>
        /// Template που έχει αποθηκευτεί στο core_EmailTemplate
        /// </summary>
        [AppOptValue(Label = "Email Template")]
        public string EmailTemplateCode { get; set; }

        /// <summary>
        /// Ομάδα ειδοποιήσεων που έχει αποθηκευτεί στο eBA_NotificationGroup
        /// </summary>
        [AppOptValue(Label = "Ομάδα Ειδοποιήσεων")]
        public string NotificationGroupCode { get; set; }
    }
}
