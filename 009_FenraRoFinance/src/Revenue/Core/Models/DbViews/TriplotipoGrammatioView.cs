namespace FenraRo.Finance.Revenue.Core.Models.DbViews;

/// <summary>
/// The cash receipt a triplicate receipt was collected on.
/// </summary>
public class TriplotipoGrammatioView
{}
