namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Cash receipt (collection note) issued by the treasury.
/// </summary>
public class GrammatioEispraksis
{}
