namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Ex-officio charge document raised by the service itself.
/// </summary>
public class Oikothen
{}
