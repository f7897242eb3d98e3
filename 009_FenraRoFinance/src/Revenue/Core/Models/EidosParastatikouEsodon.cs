namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Kind of income document.
/// </summary>
public class EidosParastatikouEsodon
{}
