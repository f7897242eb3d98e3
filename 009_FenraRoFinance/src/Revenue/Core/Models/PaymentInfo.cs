namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// A payment recorded against a debtor's charges.
/// </summary>
public class PaymentInfo
{}
