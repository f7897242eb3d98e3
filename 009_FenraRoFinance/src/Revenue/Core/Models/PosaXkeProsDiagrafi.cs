namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Amounts of debt register lines that can be written off.
/// </summary>
public class PosaXkeProsDiagrafi
{}
