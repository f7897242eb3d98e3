namespace FenraRo.Finance.Revenue.Core.Events;

/// <summary>
/// Raised before a charge is added to a payment notice.
/// </summary>
public class EidopoiitirioXreosiAddingArgs
{}
