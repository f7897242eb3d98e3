/*
 * Request with an optional ReportId and TaskId; either may be null.
 */
namespace FenraRo.Finance.Core.Abstractions;

public class CreatePdfRequest
{
    public int? ReportId { get; set; }
    public string? TaskId { get; set; }
}
