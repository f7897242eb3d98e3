namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// A receipt line found for a charge of a given kind.
/// </summary>
public class GetApodeixeisEggrafesByEidosKaiXreosiIdsResult
{}
