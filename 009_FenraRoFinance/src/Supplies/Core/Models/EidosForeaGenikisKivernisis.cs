namespace FenraRo.Finance.Supplies.Core.Models;

/// <summary>
/// Kind of general government body a contractor is.
/// </summary>
public class EidosForeaGenikisKivernisis
{}
