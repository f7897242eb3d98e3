namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Debtor of the municipality: the person or company that charges are raised against.
/// </summary>
public class Ofeileths
{}
