namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Debtor category.
/// </summary>
public class KatigoriaOfeileti
{}
