namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Kind of negotiable instrument (cheque, draft) accepted in payment.
/// </summary>
public class EidosAxiografouEsodon
{}
