namespace FenraRo.Finance.Core.Enums;

/// <summary>
/// Outcome of a transaction.
/// </summary>
public enum TransactionStatus
{
    Success
}
