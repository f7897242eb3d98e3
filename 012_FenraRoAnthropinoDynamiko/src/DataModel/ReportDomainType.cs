/*
 * An Enumeration value for report types that also carries a FrontEndApp value and two flags.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public class ReportDomainType : Enumeration
    {
        public HrApp FrontEndApp { get; set; }
        public bool AcceptsExtraText { get; set; }
        public bool AforaAdeiologio { get; set; }
        /// <summary>
        /// Id, name and description go to the Enumeration base; both flags default to false when
        /// omitted.
        /// </summary>
        public ReportDomainType(int id, string name, string description, HrApp frontEndApp, bool acceptsExtraText = false, bool aforaAdeiologio = false) : base(id, name, description)
        {
            FrontEndApp = frontEndApp;
            AcceptsExtraText = acceptsExtraText;
            AforaAdeiologio = aforaAdeiologio;
        }
    }
}
