/*
 * Abstract base for payment-provider option sets. Each derived class here adds a public
 * constructor and an OptDefinition CacheTag, and the SIA one also adds shop and key fields. Most
 * settings are AppSetting values, and only ReportID and UseDigitalSignature are UserOptValue.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;

namespace FenraRo.Finance.Core.Models.Options
{
    public abstract class FinanceBankOptions : SynOptions
    {
        /// <summary>
        /// Because the constructor is protected, only derived classes can create instances.
        /// </summary>
        protected FinanceBankOptions() { }
        
        /// <summary>
        /// Enabled
        /// </summary>
        [AppSetting] 
        public bool? Enabled { get; set; }

        /// <summary>
        /// Apodeixh Seira Id
        /// </summary>
        [AppSetting] 
        public int? ApodeixhSeiraID { get; set; }

        /// <summary>
        /// TrapezikosLogariasmosID
        /// </summary>
        [AppSetting] 
        public int? TrapezikosLogariasmosID { get; set; }

        /// <summary>
        /// ReportID is a UserOptValue, while GlobalReportID below is an AppSetting, so the two
        /// report IDs belong to different option kinds.
        /// </summary>
        [UserOptValue]
        public int? ReportID { get; set; }

        [AppSetting] 
        public int? GlobalReportID { get; set; }

        /// <summary>
        /// UseDigitalSignature
        /// </summary>
        [UserOptValue]
        public bool? UseDigitalSignature { get; set; }

        /// <summary>
        /// SendEmail
        /// </summary>
        [AppSetting] 
        public bool? SendEmail { get; set; }

        [AppSetting]
        public string CallbackUrl { get; set; }

        [AppSetting]
        public bool? TestModeOn { get; set; }

        [AppSetting]
        public bool? AllowCustomAmount { get; set; }

        [AppSetting]
        public string BaseUrl { get; set; }

        [AppSetting(Label = "Υπηρεσίες")]
        public string Services { get; set; }

        [AppSetting(Label = "Τίτλος")]
        public string Label { get; set; }

        /// <summary>
        /// Only this setting names a ColumnName, "BlobValue"; the others leave it unset.
        /// </summary>
        [AppSetting(Label = "Περιγραφή (html)", ColumnName = "BlobValue")]
        public MetaTextFile? Description { get; set; }
    }
}
