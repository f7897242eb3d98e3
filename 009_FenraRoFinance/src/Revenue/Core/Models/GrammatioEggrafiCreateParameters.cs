namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// What a new cash receipt line is built from.
/// </summary>
public class GrammatioEggrafiCreateParameters
{}
