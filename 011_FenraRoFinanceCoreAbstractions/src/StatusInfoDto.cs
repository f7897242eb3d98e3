/*
 * Holds a status, an expiry date and a message. The expiry starts at DateTime.MinValue, not null.
 */
namespace FenraRo.Finance.Core.Abstractions;

public class StatusInfoDto
{
    public ConsoleAppStatus Status { get; set; } = ConsoleAppStatus.Undefined;
    public DateTime? ExpireDate { get; set; } = DateTime.MinValue;
    public string Message { get; set; }
}
