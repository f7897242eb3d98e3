namespace FenraRo.Finance.Revenue.Core.Models.Bank;

/// <summary>
/// What a bank movement means for the debtor's charges.
/// </summary>
public class NotificationEntryTranslation
{}
