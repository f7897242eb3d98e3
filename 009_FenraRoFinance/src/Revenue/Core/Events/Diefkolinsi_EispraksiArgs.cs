namespace FenraRo.Finance.Revenue.Core.Events;

/// <summary>
/// What a collection on a payment facility is made with.
/// </summary>
public class Diefkolinsi_EispraksiArgs
{}
