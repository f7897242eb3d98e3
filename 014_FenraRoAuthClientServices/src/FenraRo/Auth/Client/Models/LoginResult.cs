namespace FenraRo.Auth.Client.Models;

/// <summary>
/// A signed-in user: the access token and the user information text it was given.
/// </summary>
public class LoginResult
{
    public string AccessToken { get; set; }

    public string Raw { get; set; }
}
