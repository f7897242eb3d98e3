/*
 * Supplies the current user's id as a read-only string.
 */
namespace FenraRo.Core
{
    public interface ICurrentUserProvider
    {
        string UserId { get; }
    }
}
