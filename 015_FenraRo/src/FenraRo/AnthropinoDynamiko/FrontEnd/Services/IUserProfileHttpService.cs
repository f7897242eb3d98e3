using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services;

/// <summary>
/// Loads the signed-in user's profile.
/// </summary>
public interface IUserProfileHttpService
{
    Task<UIOrganogrammaUserProfileInfoDto> GetUserProfileInfo();
}
