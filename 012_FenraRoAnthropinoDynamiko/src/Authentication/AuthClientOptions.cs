/*
 * Plain settings holder for an authentication client: the authority URL, the client id and the
 * client secret.
 */
namespace FenraRo.AnthropinoDynamiko.Authentication
{
    public class AuthClientOptions
    {
        public string AuthorityUrl { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
    }
}
