namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// How a kind of online-payable charge is shown and grouped.
/// </summary>
public class PersistedXreoseisCustomDefinitionView
{}
