/*
 * The stored bytes of a report file, linked to its report both by ReportId and by the Report
 * object.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    [EntityType("ReportFile")]
    public class ReportFileDto : EntityDto<int>
    {
        public int ReportId { get; set; }        
        public byte[] File { get; set; }

        public ReportDto Report { get; set; }
    }
}
