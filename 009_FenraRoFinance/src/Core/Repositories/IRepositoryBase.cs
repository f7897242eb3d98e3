namespace FenraRo.Finance.Core.Repositories;

/// <summary>
/// Common root of the repositories, whatever entity they hold.
/// </summary>
public interface IRepository
{
}
