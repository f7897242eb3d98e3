namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// One instalment of a settlement.
/// </summary>
public class DosiDiakanonismou
{}
