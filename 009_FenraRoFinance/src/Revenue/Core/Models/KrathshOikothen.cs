namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Deduction withheld on an ex-officio charge.
/// </summary>
public class KrathshOikothen
{}
