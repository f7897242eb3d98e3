namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// What a triplicate receipt is about.
/// </summary>
public class AforaTriplotipou
{}
