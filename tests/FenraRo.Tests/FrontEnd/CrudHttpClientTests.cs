/*
 * Tests how CrudHttpClient turns HTTP responses into results. A success yields the model and runs
 * the success callback. An error body becomes the message and is passed to the error callback. A
 * 401 warns with a toast only when the request carried an Authorization header. The first two
 * tests run against the back end that FrontEndContext starts; the third uses Refusing, which
 * answers every request with 401.
 */
using Xunit;
using System.Net;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.Core.Models.Common;

namespace FenraRo.Tests.FrontEnd;

public class CrudHttpClientTests
{
    [Fact]
    public async Task Success_returns_the_model_and_calls_onSuccess()
    {
        await using var ctx = new FrontEndContext();
        var succeeded = false;

        var result = await ctx.Get<CrudHttpClient>().PostJson<ThingDto>("api/Things/Create", new ThingDto { Perigrafi = "a" }, () => succeeded = true);

        Assert.Equal(MethodStatusCode.Success, result.Status);
        // An id above zero shows that the back end assigned a key, so the model returned is the
        // stored one, not the one sent.
        Assert.True(result.Model.Id > 0);
        Assert.Equal("a", result.Model.Perigrafi);
        Assert.True(succeeded);
    }

    [Fact]
    public async Task Error_body_becomes_the_message_and_reaches_onError()
    {
        await using var ctx = new FrontEndContext();
        (string Url, string Message) error = default;

        // No record 99 is ever created in a fresh back end, so the lookup fails and the back end's
        // text is expected word for word as the message.
        var result = await ctx.Get<CrudHttpClient>().GetJson<ThingDto>("api/Things/GetById/99", onError: (url, message) => error = (url, message));

        Assert.Equal(MethodStatusCode.Error, result.Status);
        Assert.Null(result.Model);
        Assert.Equal("Δεν βρέθηκε η εγγραφή 99", result.Message);
        // onError gets the request's URL and the same message that the result carries.
        Assert.Equal(("api/Things/GetById/99", result.Message), error);
    }

    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 0)]
    public async Task Unauthorized_warns_only_when_the_request_carried_credentials(bool withAuthorization, int warnings)
    {
        await using var ctx = new FrontEndContext(new Refusing());
        // The header is set on the client's defaults, so it goes with every request sent through
        // that client.
        if (withAuthorization) ctx.Client.DefaultRequestHeaders.Authorization = new("Bearer", "token");

        var result = await ctx.Get<CrudHttpClient>().Get("api/Things/GetAll");

        Assert.Equal(MethodStatusCode.Error, result.Status);
        Assert.Equal("denied", result.Message);
        // Only warning toasts whose message is 401 are counted; the result's own message is still
        // the response body.
        Assert.Equal(warnings, ctx.Toaster.Toasts.Count(t => t.Type == "warning" && t.Message == "401"));
    }

    private class Refusing : HttpMessageHandler
    {
        /// <summary>
        /// RequestMessage ties the response to the request it answers, as a response from a real
        /// send would be.
        /// </summary>
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            => Task.FromResult(new HttpResponseMessage(HttpStatusCode.Unauthorized) { Content = new StringContent("denied"), RequestMessage = request });
    }
}
