/*
 * Holds the user's access token string.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

public class UserInfo
{
    public string AccessToken { get; set; }
}
