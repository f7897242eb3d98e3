namespace FenraRo.Auth.Core.Model.Dtos;

public class GetNotificationJobsRequest
{
    public int StartIndex { get; set; }

    /// <summary>
    /// Reads 1000 jobs per page when the caller gives no length; the three optional fields narrow
    /// the result.
    /// </summary>
    public int Length { get; set; } = 1000;

    /// <summary>
    /// Defined  in NotificationJob
    /// </summary>
    public string? AppTag { get; set; }

    /// <summary>
    /// Defined  in NotificationJob
    /// </summary>
    public string? AppEntity { get; set; }

    /// <summary>
    /// Defined  in NotificationJob
    /// </summary>
    public string? AppEntityId { get; set; }
}
