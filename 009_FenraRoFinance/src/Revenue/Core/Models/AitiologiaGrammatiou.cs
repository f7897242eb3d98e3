namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Reason text of a cash receipt.
/// </summary>
public class AitiologiaGrammatiou
{}
