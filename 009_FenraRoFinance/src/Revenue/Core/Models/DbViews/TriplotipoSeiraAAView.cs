namespace FenraRo.Finance.Revenue.Core.Models.DbViews;

/// <summary>
/// Series and number of a triplicate receipt, as the database view composes them.
/// </summary>
public class TriplotipoSeiraAAView
{}
