using FenraRo.Core.Models;

namespace FenraRo.Auth.Core.Model.Dtos;

/// <summary>
/// A detail view's DTO with an int Id.
/// </summary>
public interface IDetailDto : IDetailDto<int>
{
}
