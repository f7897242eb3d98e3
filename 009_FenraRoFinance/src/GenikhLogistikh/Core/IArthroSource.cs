namespace FenraRo.Finance.GenikhLogistikh.Core;

/// <summary>
/// A document that general-ledger entries are made from.
/// </summary>
public interface IArthroSource
{
}
