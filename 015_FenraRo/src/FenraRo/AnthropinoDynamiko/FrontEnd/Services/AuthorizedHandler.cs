using System.Net;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services
{
    /// <summary>
    /// Lets a call through only for a signed-in user; a call refused as unauthorized (401) sends
    /// the browser to sign in.
    /// </summary>
    public class AuthorizedHandler : DelegatingHandler
    {
        private readonly HostAuthenticationStateProvider _authenticationStateProvider;

        public AuthorizedHandler(HostAuthenticationStateProvider authenticationStateProvider)
        {
            _authenticationStateProvider = authenticationStateProvider;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var authState = await _authenticationStateProvider.GetAuthenticationStateAsync();
            var response = authState.User.Identity?.IsAuthenticated == true
                ? await base.SendAsync(request, cancellationToken)
                : new HttpResponseMessage(HttpStatusCode.Unauthorized) { RequestMessage = request };

            if (response.StatusCode == HttpStatusCode.Unauthorized)
                _authenticationStateProvider.SignIn();

            return response;
        }
    }
}
