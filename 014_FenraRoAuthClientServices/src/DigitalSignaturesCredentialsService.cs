/*
 * Fetches the calling user's digital signatures, with their credentials, from the auth server
 * using the caller's access token. GetMySignatureCredentials checks the token's scope locally,
 * then sends an authenticated GET and turns the outcome into a MethodResult. On success it holds
 * the deserialized list. On a non-success status it is an Error whose message is built by
 * _GetErrorMethodResult. If the call throws, it is an Error carrying the exception message.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using FenraRo.Auth.Core.Abstractions.Model.Dtos.Users;
using FenraRo.Core.Models;
using FenraRo.Core.Models.Common;

namespace FenraRo.Auth.Client.Services;

/// <summary>
/// Client for the sign-in service's digital-signature endpoint; each call needs an access token
/// carrying the FenraRo.Auth.Basic scope.
/// </summary>
public class DigitalSignaturesCredentialsService
{
    protected AuthApiSettings _authClientApiOptions;
    protected HttpClient _httpClient;
    protected ITokenProvider _tokenProvider;
    private ILogger<DigitalSignaturesCredentialsService>? _logger;

    public DigitalSignaturesCredentialsService(
        AuthApiSettings authClientApiOptions, ITokenProvider tokenProvider,
        ILogger<DigitalSignaturesCredentialsService>? logger
    )
    {
        _tokenProvider = tokenProvider;
        _logger = logger;
        _DefaultConstructor(authClientApiOptions);
    }

    private void _DefaultConstructor(AuthApiSettings authClientApiOptions)
    {
        _authClientApiOptions = authClientApiOptions;
        // Each instance owns its own HttpClient; the bearer header is set on each request, not on
        // the client.
        _httpClient = new HttpClient();
        _httpClient.MaxResponseContentBufferSize = 256000;
    }

    public async Task<MethodResult<List<UserDigitalSignatureWithCredsDto>>> GetMySignatureCredentials(string accessToken)
    {
        // The scope check runs before any network call. A failure throws instead of returning an
        // Error result, so callers must handle both.
        if (!_tokenProvider.TokenIsValidAndHasScope(accessToken, "FenraRo.Auth.Basic"))
            throw new Exception("GetMySignatureCredentials: Το token δεν είναι valid ή δεν έχει το FenraRo.Auth.Basic scope");

        // This is built outside the try, so a null or malformed AuthServerUrl throws to the
        // caller. The base path is kept only when AuthServerUrl ends in a slash; otherwise its
        // last segment is replaced by the relative path.
        Uri uri = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), $"api/DigitalSignaturesClient/GetMySignatureCredentials");
        MethodResult<List<UserDigitalSignatureWithCredsDto>> rtn = new MethodResult<List<UserDigitalSignatureWithCredsDto>>();
        // Status starts as Success and is switched to Error only on a failed status or an
        // exception.
        rtn.Status = MethodStatusCode.Success;
        try
        {
            // The bearer header is set on this request only, so concurrent calls keep their own tokens.
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri);
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

            // ResponseHeadersRead returns once the headers arrive. The body is read below on
            // success, or by _GetErrorMethodResult on failure.
            HttpResponseMessage response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead);
            if (!response.IsSuccessStatusCode)
                return await this._GetErrorMethodResult(rtn, response);
            string respStr = await response.Content.ReadAsStringAsync();
            // A body of JSON null leaves Model null while Status stays Success.
            rtn.Model = JsonConvert.DeserializeObject<List<UserDigitalSignatureWithCredsDto>>(respStr);
            return rtn;
        }
        catch (Exception ex)
        {
            rtn.Status = MethodStatusCode.Error;
            rtn.Message = ex.Message;
            return rtn;
        }
    }

    /// <summary>
    /// Marks rtn as Error and uses the response body as the message. It falls back to ReasonPhrase
    /// when the body is empty or reading it throws, then returns the same rtn instance.
    /// </summary>
    private async Task<MethodResult<T>> _GetErrorMethodResult<T>(MethodResult<T> rtn, HttpResponseMessage response)
    {
        rtn.Status = MethodStatusCode.Error;
        try
        {
            rtn.Message = await response.Content.ReadAsStringAsync();
            if (rtn.Message.IsNullOrEmpty())
                rtn.Message = response.ReasonPhrase;
        }
        catch (Exception)
        {
            rtn.Message = response.ReasonPhrase;
        }

        return rtn;
    }
}
