namespace FenraRo.Blazor.NorlaVex.Services;

/// <summary>
/// The application users' client, as the users screens inject it; UsersHttpService serves it.
/// </summary>
public interface IUsersManagementHttpService
{
}
