namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Fingerprint of a debtor's data, used to tell whether it changed.
/// </summary>
public class OfeilethsDataHash
{}
