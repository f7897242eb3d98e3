namespace FenraRo.Finance.Core.Enums;

/// <summary>
/// Which side of the budget a budget code (KA) belongs to.
/// </summary>
public enum KAEnum
{
}
