using FenraRo.Auth.Client.Models;

namespace FenraRo.Auth.Client.Services;

public interface ILoginService
{
    LoginResult Login(string username, string password, params string[] scopes);

    Task<LoginResult> LoginAsync(string username, string password, params string[] scopes);
}
