/*
 * Report definition data keyed by int, with its ReportDomainType, text fields, flags, a
 * display-order number and optional links to other reports by id.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    [EntityType("Report")]
    public class ReportDto : EntityDto<int>
    {
        public ReportDomainType ReportDomainType { get; set; }

        public string Perigrafi { get; set; }

        public string OnomaEktypotikou { get; set; }
        public bool Original { get; set; }
        public bool Proepilegmeno { get; set; }
        public int SeiraEmfanisis { get; set; }

        public ReportPreviewType ReportPreviewType { get; set; }
        /// <summary>
        /// These ids are nullable, so a report may have no original, header or footer report.
        /// </summary>
        public int? OriginalReportId { get; set; }
        public int? HeaderReportId { get; set; }
        public int? FooterReportId { get; set; }
    }
}
