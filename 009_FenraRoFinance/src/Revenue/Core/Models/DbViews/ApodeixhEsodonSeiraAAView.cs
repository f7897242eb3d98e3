namespace FenraRo.Finance.Revenue.Core.Models.DbViews;

/// <summary>
/// Series and number of an income receipt, as the database view composes them.
/// </summary>
public class ApodeixhEsodonSeiraAAView
{}
