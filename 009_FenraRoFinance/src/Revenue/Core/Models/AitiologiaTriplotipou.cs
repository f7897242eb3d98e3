namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Reason text of a triplicate receipt.
/// </summary>
public class AitiologiaTriplotipou
{}
