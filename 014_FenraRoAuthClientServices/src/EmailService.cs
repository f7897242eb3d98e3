/*
 * Sends email requests to the auth server as JSON POSTs to api/general endpoints and maps the
 * replies to MethodResult. SendEmailByTin runs synchronously on the client created in the
 * constructor. It first calls the onBeforePost hook and takes its endpoint name from the
 * overridable SendEmailByTinMethod, so subclasses can change both. SendBatchEmail blocks on
 * SendBatchEmailAsync, which creates a fresh client for each call. In both paths a non-success
 * status gives Error with the reason phrase, a success returns the server's own deserialized
 * MethodResult, and an exception gives Error with its message.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using FenraRo.Core.Extensions;
using FenraRo.Auth.Client.Models;
using FenraRo.Auth.Core.Model.Dtos;
using FenraRo.Core.Models;
using FenraRo.Core.Models.Common;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace FenraRo.Auth.Client.Services;

public class EmailService : IEmailService
{
    protected AuthApiSettings _authClientApiOptions;
    protected HttpClient _httpClient;
    private ILogger<EmailService> logger;

    public EmailService(AuthApiSettings authClientApiOptions, ILogger<EmailService> logger)
    {
        _authClientApiOptions = authClientApiOptions;
        _httpClient = new HttpClient();
        // Turns off the Expect: 100-continue header, so POSTs send their body without waiting for
        // the server's interim reply.
        _httpClient.DefaultRequestHeaders.ExpectContinue = false;
        _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        // Responses this client buffers are limited to 256,000 bytes. A larger body makes the call
        // throw, and the catch in SendEmailByTin turns that into an Error result.
        _httpClient.MaxResponseContentBufferSize = 256000;
        this.logger = logger;
    }

    protected virtual Task onBeforePost()
    {
        return Task.CompletedTask;
    }

    protected virtual string SendEmailByTinMethod
    {
        get { return $"SendEmailByTin"; }
    }

    protected Uri getAbsoluteUri(string callName)
    {
        // With a base ending in a slash, the call name is appended after api/general/ under that
        // base. Without the slash, the base's last path segment is replaced.
        return new Uri(new Uri(_authClientApiOptions.AuthServerUrl), $"api/general/{callName}");
    }

    public virtual MethodResult SendEmailByTin(SendEmailByTinDto sendEmailByTinDto)
    {
        Uri uri = getAbsoluteUri(SendEmailByTinMethod);
        MethodResult rtn = new MethodResult();
        rtn.Status = MethodStatusCode.Success;
        // This stays empty unless the failure happens after the body was read, such as a
        // deserialization error. In that case the raw body is appended to the error message for
        // diagnosis.
        string responseString = "";
        try
        {
            // The Accept header is set once on the shared client in the constructor.
            onBeforePost();

            string jsonStr = JsonConvert.SerializeObject(sendEmailByTinDto);
            logger.LogDebug("sending email {0}", jsonStr);
            HttpResponseMessage response = this._httpClient.PostAsync(uri, new StringContent(jsonStr, Encoding.UTF8, "application/json")).Result;
            if (!response.IsSuccessStatusCode)
            {
                rtn.Status = MethodStatusCode.Error;
                rtn.Message = response.ReasonPhrase;
                return rtn;
            }

            responseString = response.Content.ReadAsStringAsync().Result;
            // On success the server's MethodResult replaces rtn entirely, so status and message
            // come from the body, not from the HTTP status.
            return JsonConvert.DeserializeObject<MethodResult>(responseString);
        }
        catch (Exception ex)
        {
            rtn.Status = MethodStatusCode.Error;
            rtn.Message = $"{ex.GetAllMessages()} {Environment.NewLine} responseString : {Environment.NewLine} {responseString}";
            logger.LogError(ex, ex.Message);
            return rtn;
        }
    }

    public MethodResult SendBatchEmail(SendBatchEmailDto dto)
    {
        // Blocks the calling thread until the async send completes; the error mapping is the async
        // method's.
        return SendBatchEmailAsync(dto).GetAwaiter().GetResult();
    }

    public async Task<MethodResult> SendBatchEmailAsync(SendBatchEmailDto dto)
    {
        Uri uri = getAbsoluteUri("SendBatchEmail");
        MethodResult rtn = new MethodResult();
        rtn.Status = MethodStatusCode.Success;

        try
        {
            using HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            string jsonStr = JsonConvert.SerializeObject(dto);
            logger.LogDebug("sending email {0}", jsonStr);
            // Unlike SendEmailByTin, the exception path here reports only the top-level message,
            // without any response text.
            HttpResponseMessage httpResponse = await client.PostAsync(uri, new StringContent(jsonStr, Encoding.UTF8, "application/json"));
            if (!httpResponse.IsSuccessStatusCode)
            {
                rtn.Status = MethodStatusCode.Error;
                rtn.Message = httpResponse.ReasonPhrase;
                return rtn;
            }
            else
            {
                string strRtn = await httpResponse.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<MethodResult>(strRtn);
            }
        }
        catch (Exception ex)
        {
            rtn.Status = MethodStatusCode.Error;
            rtn.Message = ex.Message;
            logger.LogError(ex, ex.Message);
            return rtn;
        }
    }
}
