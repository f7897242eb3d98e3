namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Amounts of a debt register that are still to be certified.
/// </summary>
public class PosaProsVevaiosi
{}
