namespace FenraRo.Finance.Revenue.Core.Models.Bank;

/// <summary>
/// Extra data used to interpret a bank movement.
/// </summary>
public class TranslateEntryArgs
{}
