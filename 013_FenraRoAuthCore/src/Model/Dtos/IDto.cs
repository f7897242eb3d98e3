/*
 * A generic IDto that wraps a payload of type T in Model.
 */
using FenraRo.Core.Models;

namespace FenraRo.Auth.Core.Model.Dtos;

public interface IDto<T> : IDto
{
    T Model { get; set; }
}
