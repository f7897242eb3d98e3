namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Notice act: a batch of payment notices sent to debtors.
/// </summary>
public class PraxhEidopitiriou
{}
