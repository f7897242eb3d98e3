namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// One line of an ex-officio charge document.
/// </summary>
public class OikothenEggrafh
{}
