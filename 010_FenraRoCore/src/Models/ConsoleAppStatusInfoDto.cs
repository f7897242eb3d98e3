using System;
using FenraRo.ConsoleClient.Activation;

namespace FenraRo.Core.Models;

public class ConsoleAppStatusInfoDto
{
    /// <summary>
    /// Status (Active, Expired, Closed, NotIncluded)
    /// </summary>
    public ConsoleAppStatus Status { get; set; } = ConsoleAppStatus.Undefined;
    /// <summary>
    /// Expire date
    /// </summary>
    public DateTime? ExpireDate { get; set; } = DateTime.MinValue;
    public string Message { get; set; }
    public bool IsActive()
    {
        return Status == ConsoleAppStatus.Active;
    }
    /// <summary>
    /// IsInactive is true when the status is NotIncluded or Expired
    /// </summary>
    public bool IsInactive()
    {
        return Status == ConsoleAppStatus.NotIncluded || Status == ConsoleAppStatus.Expired;
    }
}
