namespace FenraRo.Finance.Revenue.Core.Models.Bank;

/// <summary>
/// Which bank movements to read, and how many.
/// </summary>
public class NotificationQueryContext
{}
