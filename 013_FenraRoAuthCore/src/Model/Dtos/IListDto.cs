using FenraRo.Core.Models;

namespace FenraRo.Auth.Core.Model.Dtos;

/// <summary>
/// Marks a row of a list view.
/// </summary>
public interface IListDto : IDto
{
}
