/*
 * Wraps a named HttpClient with one method per HTTP verb, and each method follows the same
 * pattern: send the request, then on a success status run onSuccess and, for typed methods, return
 * the deserialized JSON body. A non-success status is turned into an exception that carries the
 * response body. That exception, and any transport or parse failure, meet in one catch that logs
 * through LogError and passes the URL and message to onError. The catch does not rethrow. Typed
 * methods return default after a failure, and DownloadFile returns a MethodResult marked Error.
 * Delete differs: it unwraps a JSON Message from the error body before calling its one-argument
 * onError.
 */
using FenraRo.Blazor.NorlaVex.Models.Dto;
using FenraRo.Blazor.NorlaVex.Models.ViewModels;
using FenraRo.Core.Models;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Mime;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Telerik.DataSource;

namespace FenraRo.Blazor.NorlaVex.Services
{
    public class CrudHttpClient
    {
        /// <summary>
        /// Created once per instance from the factory under the name CrudHttpClient, so its
        /// configuration comes from whatever is registered under that name.
        /// </summary>
        public readonly HttpClient HttpClient;
        public readonly ILogger _logger;
        /// <summary>
        /// Used only to read response bodies, where case-insensitive matching lets camelCase JSON
        /// fill PascalCase properties. Request bodies are serialized with default options instead.
        /// </summary>
        public readonly JsonSerializerOptions _jsonSerializerOptions;
        /// <summary>
        /// Used by DownloadFile to hand the response stream to a JavaScript function on the page.
        /// </summary>
        public IJSRuntime JsRuntime { get; set; }

        public CrudHttpClient(IHttpClientFactory ClientFactory,
                              ILogger<CrudHttpClient> logger,
                              IJSRuntime jsRuntime)
        {
            HttpClient = ClientFactory.CreateClient("CrudHttpClient");
            JsRuntime = jsRuntime;
            _logger = logger;
            _jsonSerializerOptions = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
        }



        /// <summary>
        /// Sends a GET and discards the body on success; the callbacks are optional and skipped
        /// when null. On failure the message is the raw response body: a 404 with body Not found
        /// gives onError(url, "Not found").
        /// </summary>
        public async Task Get(String url, Action onSuccess = default!, Action<string, string> onError = default!)
        {
            try
            {
                var resp = await HttpClient.GetAsync(url).ConfigureAwait(false);
                if (resp.IsSuccessStatusCode)
                {
                    onSuccess?.Invoke();
                }
                else
                {
                    // Throwing here sends HTTP errors through the same catch as network failures,
                    // so there is a single path for logging and callbacks.
                    throw new Exception(await resp.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
            catch (Exception ex)
            {
                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }
        }

        /// <summary>
        /// Deserializes the body to T and returns it. onSuccess runs only after deserialization
        /// succeeds, so an empty or malformed body calls onError instead and the method returns
        /// default.
        /// </summary>
        public async Task<T?> GetJson<T>(String url, Action onSuccess = default!, Action<string, string> onError = default!)
        {
            try
            {
                var resp = await HttpClient.GetAsync(url).ConfigureAwait(false);
                if (resp.IsSuccessStatusCode)
                {
                    var jsonResp = JsonSerializer.Deserialize<T>(await resp.Content.ReadAsStringAsync(), _jsonSerializerOptions);
                    onSuccess?.Invoke();
                    return jsonResp;
                }
                else
                {
                    throw new Exception(await resp.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
            catch (Exception ex)
            {
                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }
            // Reached only after a failure. For a value type this is the type's default, such as
            // false for bool, so the return value alone cannot tell a failure from a genuine false
            // response.
            return default;
        }

        /// <summary>
        /// Serializes obj by its runtime type into a UTF-8 application/json body, posts it, and
        /// ignores any response body.
        /// </summary>
        public async Task PostJson(String url, object obj, Action onSuccess = default!, Action<string, string> onError = default!)
        {
            try
            {
                var bodyJson = new StringContent(JsonSerializer.Serialize(obj), Encoding.UTF8, "application/json");
                var resp = await HttpClient.PostAsync(url, bodyJson);
                if (resp.IsSuccessStatusCode)
                {
                    onSuccess?.Invoke();
                }
                else
                {
                    throw new Exception(await resp.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
            catch (Exception ex)
            {
                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }
        }

        /// <summary>
        /// Posts like the untyped overload, but deserializes the response to T and returns default
        /// after any failure.
        /// </summary>
        public async Task<T?> PostJson<T>(String url, object obj, Action onSuccess = default!, Action<string, string> onError = default!)
        {
            try
            {
                var bodyJson = new StringContent(JsonSerializer.Serialize(obj), Encoding.UTF8, "application/json");
                var resp = await HttpClient.PostAsync(url, bodyJson).ConfigureAwait(false);
                if (resp.IsSuccessStatusCode)
                {
                    var jsonResp = JsonSerializer.Deserialize<T>(await resp.Content.ReadAsStringAsync(), _jsonSerializerOptions);
                    onSuccess?.Invoke();
                    return jsonResp;
                }
                else
                {
                    throw new Exception(await resp.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
            catch (Exception ex)
            {
                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }
            return default;
        }

        /// <summary>
        /// Has the same contract as the untyped PostJson but sends a PUT. The body is serialized as
        /// TDto, so the properties come from TDto rather than from a derived runtime type.
        /// </summary>
        public async Task PutJson<TDto>(String url, TDto dto, Action onSuccess = default!, Action<string, string> onError = default!)
        {
            try
            {
                var bodyJson = new StringContent(JsonSerializer.Serialize(dto), Encoding.UTF8, "application/json");
                var resp = await HttpClient.PutAsync(url, bodyJson).ConfigureAwait(false);
                if (resp.IsSuccessStatusCode)
                {
                    onSuccess?.Invoke();
                }
                else
                {
                    throw new Exception(await resp.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
            catch (Exception ex)
            {
                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }
        }

        /// <summary>
        /// Sends a PATCH with no body, so all input must travel in the URL.
        /// </summary>
        public async Task Patch(String url, Action onSuccess = default!, Action<string, string> onError = default!)
        {
            try
            {
                var resp = await HttpClient.PatchAsync(url, null).ConfigureAwait(false);
                if (resp.IsSuccessStatusCode)
                {
                    onSuccess?.Invoke();
                }
                else
                {
                    throw new Exception(await resp.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
            catch (Exception ex)
            {
                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }
        }

        /// <summary>
        /// Unlike the other methods, onError receives only a message. When the failure text parses
        /// as JSON, its message property is passed instead of the raw text, so
        /// {"statusCode":409,"message":"In use"} yields onError("In use"). A JSON object without a
        /// message property passes null.
        /// </summary>
        public async Task Delete(String url, Action onSuccess = default!, Action<string> onError = default!)
        {
            try
            {
                var resp = await HttpClient.DeleteAsync(url ?? "");
                if (resp.IsSuccessStatusCode)
                {
                    onSuccess?.Invoke();
                }
                else
                {
                    throw new Exception(await resp.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
            catch (Exception ex)
            {
                LogError(url, ex.Message);
                try
                {
                    // Parsing is attempted on every failure, including network errors whose text
                    // is not JSON. The inner catch swallows that parse error and falls back to the
                    // raw text.
                    Response? message = JsonSerializer.Deserialize<Response>(ex.Message, _jsonSerializerOptions);
                    if (message != null)
                    {
                        onError?.Invoke(message.Message!);
                    }
                    else
                    {
                        onError?.Invoke(ex.Message);
                    }
                }
                catch
                {
                    onError?.Invoke(ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes the failure both to the injected logger, as a structured entry with Url and
        /// ErrorMsg fields, and to the standard error stream.
        /// </summary>
        private void LogError(String url, String errorMsg)
        {
            _logger.LogError("Error calling: {Url}, {ErrorMsg}", url, errorMsg);
            Console.Error.WriteLine(errorMsg);
        }

        /// <summary>
        /// Returns a MethodResult that starts as Ok. Any failure switches it to Error and stores
        /// the exception message, alongside the onError callback.
        /// </summary>
        public async Task<MethodResult> DownloadFile(String url, String? fileName = null, Action onSuccess = default!, Action<string, string> onError = default!)
        {
            var mr = new MethodResult() { Status = Core.Models.Common.MethodStatusCode.Ok };
            try
            {
                var resp = await HttpClient.GetAsync(url);
                if (resp.IsSuccessStatusCode)
                {
                    // The server-supplied name is used only when the caller passes none. For
                    // example, the header attachment; filename=report.pdf with no caller name
                    // gives report.pdf. If neither name exists, a null or blank name is passed on
                    // to JavaScript.
                    if (String.IsNullOrWhiteSpace(fileName) && resp.Content.Headers.TryGetValues("Content-Disposition", out var cd))
                    {
                        // Parses the first header value. A value the parser rejects throws
                        // FormatException, which the catch reports as a failure.
                        var cdType = new ContentDisposition(cd.First());
                        fileName = cdType.FileName;
                    }

                    var streamContent = await resp.Content.ReadAsStreamAsync();

                    // Lets JavaScript read the .NET stream. The using disposes the reference, and
                    // with it the response stream, once the awaited call has completed.
                    using var streamRef = new DotNetStreamReference(stream: streamContent);

                    // Relies on a JavaScript function named
                    // taldevelBlazorLib.downloadFileFromStream being loaded on the page.
                    await JsRuntime.InvokeVoidAsync("taldevelBlazorLib.downloadFileFromStream", fileName, streamRef);
                    return mr;
                }
                else
                {
                    throw new Exception(await resp.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                // These fields let callers see the failure from the return value, since the method
                // does not rethrow.
                mr.Status = Core.Models.Common.MethodStatusCode.Error;
                mr.Message = ex.Message;
                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }
            return mr;
        }

        /// <summary>
        /// The shape Delete uses to read a JSON error body. With case-insensitive options,
        /// statusCode and message also bind.
        /// </summary>
        public class Response
        {
            public int StatusCode { get; set; }
            public String? Message { get; set; }
        }

        /// <summary>
        /// Sends a multipart form. obj, if given, goes as a JSON text part named dto, and each file
        /// goes as a part named files under its file name. The response is deserialized to T as in
        /// GetJson. An empty file collection still sends the form, holding only the dto part or
        /// nothing.
        /// </summary>
        public async Task<T?> PostFiles<T>(String url, Object? obj, ICollection<TaldevelStreamContent> files, Action onSuccess = default!, Action<String, String> onError = default!)
        {
            try
            {
                // Disposing the multipart content also disposes the StreamContent parts added to
                // it, so the callers' file streams are closed when this method returns.
                using var multipartContent = new MultipartFormDataContent();

                if (obj != null)
                {
                    // The part is labelled text/plain rather than application/json, so in the form
                    // it is an ordinary text field named dto holding the JSON.
                    var jsonConfig = new StringContent(JsonSerializer.Serialize(obj), Encoding.UTF8, "text/plain");
                    multipartContent.Add(jsonConfig, "dto");
                }

                foreach (var file in files)
                {
                    multipartContent.Add(file.StreamContent, "files", file.FileName);
                }

                var resp = await HttpClient.PostAsync(url, multipartContent);
                if (resp.IsSuccessStatusCode)
                {
                    var jsonResp = JsonSerializer.Deserialize<T>(await resp.Content.ReadAsStringAsync(), _jsonSerializerOptions);
                    onSuccess?.Invoke();
                    return jsonResp;
                }
                else
                {
                    throw new Exception(await resp.Content.ReadAsStringAsync().ConfigureAwait(false));
                }

            }
            catch (Exception ex)
            {
                // Unlike the other methods, the log records the stack trace rather than the
                // message, while onError still receives the message.
                LogError(url ?? "", ex.StackTrace ?? "");
                onError?.Invoke(url ?? "", ex.Message);
            }
            return default;

        }
    }
}
