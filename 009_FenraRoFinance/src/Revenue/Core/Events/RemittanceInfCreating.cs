namespace FenraRo.Finance.Revenue.Core.Events;

/// <summary>
/// Raised before the payment reference of a notice is created.
/// </summary>
public class RemittanceInfCreating
{}
