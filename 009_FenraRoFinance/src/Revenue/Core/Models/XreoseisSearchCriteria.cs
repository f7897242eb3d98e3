namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Criteria that select the charges a snapshot or notice is made of.
/// </summary>
public class XreoseisSearchCriteria
{}
