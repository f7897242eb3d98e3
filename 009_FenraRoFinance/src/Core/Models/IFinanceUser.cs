namespace FenraRo.Finance.Core.Models;

/// <summary>
/// A user of the finance application.
/// </summary>
public interface IFinanceUser
{
}
