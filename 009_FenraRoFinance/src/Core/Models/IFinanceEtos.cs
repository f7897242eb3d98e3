namespace FenraRo.Finance.Core.Models;

/// <summary>
/// A financial year of the finance application.
/// </summary>
public interface IFinanceEtos
{
}
