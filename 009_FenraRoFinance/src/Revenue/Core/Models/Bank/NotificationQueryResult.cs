namespace FenraRo.Finance.Revenue.Core.Models.Bank;

/// <summary>
/// Bank movements read from a source.
/// </summary>
public class NotificationQueryResult
{}
