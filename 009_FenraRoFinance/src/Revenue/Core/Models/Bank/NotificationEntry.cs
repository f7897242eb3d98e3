namespace FenraRo.Finance.Revenue.Core.Models.Bank;

/// <summary>
/// One movement reported by a bank.
/// </summary>
public class NotificationEntry
{}
