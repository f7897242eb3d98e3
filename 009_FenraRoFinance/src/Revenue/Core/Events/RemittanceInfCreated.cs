namespace FenraRo.Finance.Revenue.Core.Events;

/// <summary>
/// Raised after the payment reference of a notice was created.
/// </summary>
public class RemittanceInfCreated
{}
