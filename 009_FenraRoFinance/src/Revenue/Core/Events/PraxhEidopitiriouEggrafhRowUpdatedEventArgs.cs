namespace FenraRo.Finance.Revenue.Core.Events;

/// <summary>
/// Raised after a line of a notice act was updated.
/// </summary>
public class PraxhEidopitiriouEggrafhRowUpdatedEventArgs
{}
