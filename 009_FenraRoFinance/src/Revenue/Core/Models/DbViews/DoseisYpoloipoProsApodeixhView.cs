namespace FenraRo.Finance.Revenue.Core.Models.DbViews;

/// <summary>
/// Balance of an instalment that is still to be collected.
/// </summary>
public class DoseisYpoloipoProsApodeixhView
{}
