namespace FenraRo.Finance.Revenue.Core.Models.DbViews;

/// <summary>
/// Balance of a debt register line that is still to be collected.
/// </summary>
public class XkeYpoloipoProsApodeixhView
{}
