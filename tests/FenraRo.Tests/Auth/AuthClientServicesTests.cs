/*
 * Runs each auth client service against a FakeAuthServer. The server answers every request with
 * the Answer from the given function and keeps the request in Requests. Each test then checks both
 * what was sent (path, method, headers, body) and how the answer became a result. The Tokens fake
 * hands out a token for only one scope, which shows where a service fetched its own token. The
 * cases cover the version read, signature credentials, email by tin, the multi-page login with
 * quoted and bare HTML and a rejected password, notification items, and a failed attachment
 * download.
 */
using FenraRo.Auth.Client.Models;
using FenraRo.Auth.Client.Services;
using FenraRo.Auth.Core.Model.Dtos;
using FenraRo.Core.Models.Common;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;
using static FenraRo.Tests.Auth.FakeAuthServer;

namespace FenraRo.Tests.Auth;

public class AuthClientServicesTests
{
    /// <summary>
    /// Returns "tok" only for FenraRo.Auth.Basic and null for any other scope. It accepts only that
    /// token with that scope, so a Bearer tok header on a service that was given no token means the
    /// service asked for that scope.
    /// </summary>
    private class Tokens : ITokenProvider
    {
        public Task<string> GetTokenAsync(string scope) => Task.FromResult(scope == "FenraRo.Auth.Basic" ? "tok" : null);
        public bool TokenIsValidAndHasScope(string accessToken, string scope) => accessToken == "tok" && scope == "FenraRo.Auth.Basic";
    }

    [Theory]
    [InlineData(200, "{\"CurrentVersion\":\"2.3.1\"}", "2.3.1")]
    [InlineData(500, "down", "0.0.0")]
    public async Task Server_version_is_read_or_taken_as_zero(int status, string body, string expected)
    {
        using var server = new FakeAuthServer(_ => new Answer(status, body));
        var settings = new AuthApiSettings { AuthServerUrl = server.Url };

        // With status 200 the CurrentVersion field is parsed. With 500 the service yields 0.0.0
        // instead of throwing. In both cases the very same version object is also stored on
        // settings.AuthServerVersion.
        var version = await new MainAuthServerService(settings, NullLogger<MainAuthServerService>.Instance).GetAuthServerVersionAsync();

        Assert.Equal("/api/general/GetAuthServerVersion", Assert.Single(server.Requests).PathAndQuery);
        Assert.Equal(expected, version.ToNormalizedString());
        Assert.Same(version, settings.AuthServerVersion);
    }

    [Fact]
    public async Task Signature_credentials_are_fetched_with_the_callers_token()
    {
        using var server = new FakeAuthServer(_ => new Answer(200, "[{\"ClientId\":\"c1\",\"SectorCode\":\"S9\",\"IsInTestMode\":true}]"));
        var service = new DigitalSignaturesCredentialsService(new AuthApiSettings { AuthServerUrl = server.Url }, new Tokens(), null);

        // Here the caller supplies the token, and it is sent as Bearer tok. The one-element JSON
        // array becomes a single credentials entry with all three fields read.
        var result = await service.GetMySignatureCredentials("tok");

        var request = Assert.Single(server.Requests);
        Assert.Equal("/api/DigitalSignaturesClient/GetMySignatureCredentials", request.PathAndQuery);
        Assert.Equal("Bearer tok", request.Authorization);
        Assert.Equal(MethodStatusCode.Success, result.Status);
        var creds = Assert.Single(result.Model);
        Assert.Equal(("c1", "S9", true), (creds.ClientId, creds.SectorCode, creds.IsInTestMode));
    }

    [Fact]
    public void Email_by_tin_posts_the_request_and_returns_the_servers_result()
    {
        using var server = new FakeAuthServer(_ => new Answer(200, "{\"Status\":2,\"Message\":\"no such tin\"}"));
        var service = new EmailService(new AuthApiSettings { AuthServerUrl = server.Url }, NullLogger<EmailService>.Instance);

        // The call is synchronous. The server answers HTTP 200 but carries Status 2 and a message,
        // and the result takes both, so Status 2 reads as MethodStatusCode.Error. An HTTP success
        // alone does not make the result a success.
        var result = service.SendEmailByTin(new SendEmailByTinDto { Tin = "090000045", EmailTemplateCode = "RECEIPT" });

        var request = Assert.Single(server.Requests);
        Assert.Equal(("POST", "/api/general/SendEmailByTin", "application/json"), (request.Method, request.PathAndQuery, request.Accept));
        Assert.Contains("\"Tin\":\"090000045\"", request.Body);
        Assert.Contains("\"EmailTemplateCode\":\"RECEIPT\"", request.Body);
        Assert.Equal((MethodStatusCode.Error, "no such tin"), (result.Status, result.Message));
    }

    [Fact]
    public async Task Login_walks_the_sign_in_pages_and_returns_token_and_user_info()
    {
        // Routes the login flow by path. /connect/authorize gives the form with its verification
        // token, and /Account/Login gives a form holding code and id_token. /connect/token gives
        // the access token, /connect/userinfo gives the user JSON, and any other path gets a 404.
        using var server = new FakeAuthServer(r => r.PathAndQuery switch
        {
            var p when p.StartsWith("/connect/authorize") => new Answer(200,
                "<html><body><form action=\"/Account/Login\" method=\"post\"><input name=\"__RequestVerificationToken\" type=\"hidden\" value=\"rvt1\" /></form></body></html>", "text/html"),
            "/Account/Login" => new Answer(200,
                "<html><body><form method=\"post\"><input type=\"hidden\" name=\"code\" value=\"code1\" /><input type=\"hidden\" name=\"id_token\" value=\"idt1\" /></form></body></html>", "text/html"),
            "/connect/token" => new Answer(200, "{\"access_token\":\"at1\"}"),
            "/connect/userinfo" => new Answer(200, "{\"sub\":\"u1\",\"name\":\"Maria\"}"),
            _ => new Answer(404, "")
        });
        var settings = new LoginSettings { AuthServerUrl = server.Url, ClientId = "hris", ClientSecret = "s3", RedirectUri = "http://app/signin" };

        // Assert.Collection also requires exactly four requests in this order. The scopes are
        // joined by a space that is form-encoded as +, and the @ in the email is sent as %40. The
        // token exchange sends the code taken from the second page, and userinfo is fetched with
        // the new access token. Raw keeps the userinfo body exactly as received.
        var result = await new LoginService(settings, NullLogger<LoginService>.Instance).LoginAsync("maria@example.org", "pw", "openid", "FenraRo.Auth.Basic");

        Assert.Equal(("at1", "{\"sub\":\"u1\",\"name\":\"Maria\"}"), (result.AccessToken, result.Raw));
        Assert.Collection(server.Requests,
            r => Assert.Contains("scope=openid+FenraRo.Auth.Basic", r.PathAndQuery),
            r => Assert.Equal("Email=maria%40example.org&Password=pw&__RequestVerificationToken=rvt1", r.Body),
            r => Assert.Contains("client_secret=s3&code=code1&grant_type=authorization_code", r.Body),
            r => Assert.Equal("Bearer at1", r.Authorization));
    }

    [Fact]
    public async Task Login_reads_plain_html_tags_with_unquoted_values()
    {
        // The same flow, but with a doctype and attribute values written without quotes. The form
        // fields must still be read from bare name=value attributes.
        using var server = new FakeAuthServer(r => r.PathAndQuery switch
        {
            var p when p.StartsWith("/connect/authorize") => new Answer(200,
                "<!DOCTYPE html><html><body><form action=/Account/Login method=post><input type=hidden name=__RequestVerificationToken value=rvt1></form></body></html>", "text/html"),
            "/Account/Login" => new Answer(200,
                "<html><body><form method=post><input type=hidden name=code value=code1><input type=hidden name=id_token value=idt1></form></body></html>", "text/html"),
            "/connect/token" => new Answer(200, "{\"access_token\":\"at1\"}"),
            "/connect/userinfo" => new Answer(200, "{\"sub\":\"u1\"}"),
            _ => new Answer(404, "")
        });
        var settings = new LoginSettings { AuthServerUrl = server.Url, ClientId = "hris", ClientSecret = "s3", RedirectUri = "http://app/signin" };

        var result = await new LoginService(settings, NullLogger<LoginService>.Instance).LoginAsync("maria@example.org", "pw", "openid");

        Assert.Equal("at1", result.AccessToken);
        // Requests[1] is the password post and Requests[2] the token exchange, following the order
        // the flow sends them.
        Assert.Contains("__RequestVerificationToken=rvt1", server.Requests[1].Body);
        Assert.Contains("code=code1", server.Requests[2].Body);
    }

    [Fact]
    public async Task Login_with_a_wrong_password_throws_a_LoginException()
    {
        // Every path answers with the login form, so the reply to the password post has no code
        // field. The test expects that to end in LoginException rather than a token request.
        using var server = new FakeAuthServer(r => new Answer(200,
            "<html><body><form action=\"/Account/Login\" method=\"post\"><input name=\"__RequestVerificationToken\" type=\"hidden\" value=\"rvt1\" /></form></body></html>", "text/html"));
        var settings = new LoginSettings { AuthServerUrl = server.Url, ClientId = "hris", ClientSecret = "s3", RedirectUri = "http://app/signin" };

        await Assert.ThrowsAsync<LoginException>(() => new LoginService(settings, NullLogger<LoginService>.Instance).LoginAsync("maria@example.org", "wrong", "openid"));
    }

    [Fact]
    public async Task Notification_items_are_requested_with_a_scope_token_and_read_as_a_subset()
    {
        // RecordsTotal 3 with RecordsFiltered 1 and one row in Data. The assertions show the
        // result keeps the server's total instead of counting the rows.
        using var server = new FakeAuthServer(_ => new Answer(200, "{\"RecordsTotal\":3,\"RecordsFiltered\":1,\"Data\":[{\"Id\":7,\"Thema\":\"Payslip\"}]}"));
        var service = new NotificationsService(new AuthApiSettings { AuthServerUrl = server.Url }, new Tokens(), NullLogger<NotificationsService>.Instance);

        var result = await service.GetNotificationItemsAsync(new GetNotificationItemsRequest { AppTag = "HRIS", Length = 20 });

        var request = Assert.Single(server.Requests);
        Assert.Equal(("/api/NotificationsItemsClient/GetNotificationItems", "Bearer tok"), (request.PathAndQuery, request.Authorization));
        Assert.Contains("\"Length\":20", request.Body);
        Assert.Contains("\"AppTag\":\"HRIS\"", request.Body);
        // The request fields travel as a JSON body, and the token comes from Tokens because none
        // is passed in.
        Assert.Equal((MethodStatusCode.Success, 3), (result.Status, result.Model.RecordsTotal));
        Assert.Equal("Payslip", Assert.Single(result.Model.Data).Thema);
    }

    [Fact]
    public async Task A_failed_attachment_download_makes_the_files_result_an_error()
    {
        // Paths containing GetNotificationItemAttachments/ get a list holding one attachment, id
        // 5. Every other request, the file download included, gets a 500 with the body "dms down".
        using var server = new FakeAuthServer(r => r.PathAndQuery.Contains("GetNotificationItemAttachments/")
            ? new Answer(200, "[{\"Id\":5}]")
            : new Answer(500, "dms down"));
        var service = new NotificationsService(new AuthApiSettings { AuthServerUrl = server.Url }, new Tokens(), NullLogger<NotificationsService>.Instance);

        var result = await service.GetNotificationItemAttachmentsFilesAsync(7);

        // A failed download of the only attachment turns the whole result into an error, with the
        // failed response's body as its Message.
        Assert.Equal((MethodStatusCode.Error, "dms down"), (result.Status, result.Message));
    }
}
