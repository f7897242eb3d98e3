namespace FenraRo.Auth.Client.Models;

/// <summary>
/// The client configuration LoginService signs in with.
/// </summary>
public class LoginSettings
{
    public string AuthServerUrl { get; set; }

    public string ClientId { get; set; }

    public string ClientSecret { get; set; }

    public string RedirectUri { get; set; }
}
