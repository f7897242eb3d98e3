namespace FenraRo.Tests;

/// <summary>
/// Answers the apps' requests as a browser's fetch does: never before the page that sent one has
/// awaited it. The test server can finish a request first, and a page then loads on as no browser
/// lets it (a list drawn before its first render ends shows no rows).
/// </summary>
public sealed class BrowserFetchHandler(HttpMessageHandler innerHandler) : DelegatingHandler(innerHandler)
{
    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        await Task.Yield();
        return await base.SendAsync(request, cancellationToken);
    }
}
