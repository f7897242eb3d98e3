namespace FenraRo.Auth.Client.Services;

/// <summary>
/// Hands out access tokens for a scope and checks tokens the caller already holds.
/// </summary>
public interface ITokenProvider
{
    Task<string> GetTokenAsync(string scope);

    bool TokenIsValidAndHasScope(string accessToken, string scope);
}
