namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// One charge collected on a cash receipt.
/// </summary>
public class GrammatioEispraksisEggrafi
{}
