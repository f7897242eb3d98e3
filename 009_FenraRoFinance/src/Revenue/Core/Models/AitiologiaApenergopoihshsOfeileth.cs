namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Reason a debtor was deactivated.
/// </summary>
public class AitiologiaApenergopoihshsOfeileth
{}
