/*
 * Two id contracts: one with a fixed int Id and one with a generic Id.
 */
namespace FenraRo.Auth.Core.Model.Dtos;

public interface IHasId
{
    int Id { get; set; }
}

public interface IHasId<T>
{
    T Id { get; set; }
}
