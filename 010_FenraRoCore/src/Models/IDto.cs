/*
 * Adds a typed Model property to the non-generic IDto contract.
 */
namespace FenraRo.Core.Models
{
    public interface IDto<T> : IDto
    {
        T Model { get; set; }
    }
}
