namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Status of the collection measures taken against a debtor.
/// </summary>
public class KatastasiMetronEispraxhs
{}
