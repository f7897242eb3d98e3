namespace FenraRo.Finance.Revenue.Core.Models.Dias;

/// <summary>
/// An outgoing DIAS payment file (pain message) and its numbering.
/// </summary>
public class PainTicket
{}
