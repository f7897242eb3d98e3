namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// A collection measure (seizure, lien) taken against a debtor.
/// </summary>
public class MetroEispraxhs
{}
