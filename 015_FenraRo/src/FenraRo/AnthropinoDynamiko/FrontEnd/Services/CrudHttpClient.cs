/*
 * Wraps an HttpClient so that Blazor front-end code can call a server API and get a MethodResult
 * back instead of exceptions. Most request methods share one pattern: send the request, treat a
 * non-success status as an exception whose message is the response body, and in the catch set the
 * result to Error, log the URL, and pass the URL and message to the optional onError callback.
 * JSON request and response bodies go through Newtonsoft. Patch returns nothing, and
 * GetByteArrayAsync does not catch anything. SetErgodotisHeader changes a default header on the
 * shared HttpClient, so it affects every request sent after it.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.Core.Models;
using FenraRo.Core.Models.Common;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;
using System.Text;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services
{
    public class CrudHttpClient
    {
        #region Data Members

        /// <summary>
        /// Used only through LogError, so every failure is logged in the same "Error calling"
        /// format.
        /// </summary>
        protected readonly ILogger Logger;
        /// <summary>
        /// Its BaseAddress and DefaultRequestHeaders apply to every call made by this class;
        /// SetErgodotisHeader changes those headers for all later requests.
        /// </summary>
        protected readonly HttpClient HttpClient;
        /// <summary>
        /// Used only by the two DownloadFile overloads to pass the downloaded bytes to the browser.
        /// </summary>
        private IJSRuntime _jSRuntime { get; set; }
        /// <summary>
        /// Used only by Handle401.
        /// </summary>
        private readonly IToaster _toaster;
        /// <summary>
        /// Used only by SetErgodotisHeader, to keep the selected id in a cookie alongside the
        /// header.
        /// </summary>
        private readonly CookieService _cookieService;

        #endregion

        #region Ctor

        /// <summary>
        /// Stores the injected dependencies as they are; nothing is checked for null here.
        /// </summary>
        public CrudHttpClient(HttpClient httpClient, ILogger<CrudHttpClient> logger, IJSRuntime JSRuntime, CookieService cookieService, IToaster toaster)
        {
            HttpClient = httpClient;
            Logger = logger;
            _jSRuntime = JSRuntime;
            _cookieService = cookieService;
            _toaster = toaster;
        }

        #endregion
        /// <summary>
        /// Null when the HttpClient is null or has no base address set.
        /// </summary>
        public Uri BaseAddress => HttpClient?.BaseAddress;



        /// <summary>
        /// For file downloading
        /// </summary>
        public async Task<MethodResult> DownloadFile(string url, Action onSuccess = null, Action<string, string> onError = null)
        {
            // The result starts as Success, and only the catch block changes it, so an early
            // return on success needs no further setup.
            MethodResult mr = new() { Status = MethodStatusCode.Success };
            try
            {
                HttpResponseMessage result = await HttpClient.GetAsync(url);

                if (result.IsSuccessStatusCode)
                {
                    // The file name comes from the Content-Disposition header. If that header or
                    // its filename is missing, fileName is null and StartsWith throws; the catch
                    // below then reports this as an Error result.
                    string fileName = result.Content.Headers?.ContentDisposition?.FileName;
                    // Removes at most one quote from each end, so a header value of
                    // "\"report.pdf\"" becomes report.pdf.
                    if (fileName.StartsWith("\""))
                        fileName = fileName[1..];
                    if (fileName.EndsWith("\""))
                        fileName = fileName[..^1];

                    // Reads the whole body into memory before handing it to JavaScript.
                    byte[] bytes = await result.Content.ReadAsByteArrayAsync();

                    // The arguments are packed into one object, so the JS side gets a single
                    // parameter; the bytes arrive there as a Uint8Array.
                    await _jSRuntime.InvokeVoidAsync("taldevelBlazor.saveAsFileFromByteArray", new { bytes, fileName, contentType = "application/octet-stream" });
                    return mr;
                }
                else
                {
                    // Handle401 only shows a warning; the failure still continues to the throw
                    // below.
                    Handle401(result);
                    string errorMsgs = await result.Content.ReadAsStringAsync();
                    // The server's response body becomes the exception message, which then ends up
                    // in mr.Message and in the onError callback. An empty body gives an empty
                    // message.
                    throw new Exception(errorMsgs);
                }
            }
            catch (Exception ex)
            {
                mr.Status = MethodStatusCode.Error;
                mr.Message = ex.Message;

                // Logging happens before the caller's callback, so the error is recorded even if
                // onError throws. Such an exception would escape this method.
                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }

            return mr;
        }

        /// <summary>
        /// Same flow as the GET download, except that obj is sent as a JSON POST body.
        /// </summary>
        public async Task<MethodResult> DownloadFile(string url, object obj, Action onSuccess = null, Action<string, string> onError = null)
        {
            MethodResult mr = new() { Status = MethodStatusCode.Success };

            try
            {
                // A null obj is serialized as the JSON literal null, so the request still has a
                // body.
                string stringJson = JsonConvert.SerializeObject(obj);
                StringContent content = new(stringJson, Encoding.UTF8, "application/json");

                HttpResponseMessage result = await HttpClient.PostAsync(url, content);

                if (result.IsSuccessStatusCode)
                {
                    string fileName = result.Content.Headers?.ContentDisposition?.FileName;
                    if (fileName.StartsWith("\""))
                        fileName = fileName[1..];
                    if (fileName.EndsWith("\""))
                        fileName = fileName[..^1];

                    byte[] bytes = await result.Content.ReadAsByteArrayAsync();

                    await _jSRuntime.InvokeVoidAsync("taldevelBlazor.saveAsFileFromByteArray", new { bytes, fileName, contentType = "application/octet-stream" });
                    return mr;
                }
                else
                {
                    Handle401(result);
                    string errorMsgs = await result.Content.ReadAsStringAsync();
                    throw new Exception(errorMsgs);
                }
            }
            catch (Exception ex)
            {
                mr.Status = MethodStatusCode.Error;
                mr.Message = ex.Message;

                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }

            return mr;
        }

        /// <summary>
        /// For doing GET calls
        /// </summary>
        public async Task<MethodResult> Get(string url, Action onSuccess = null, Action<string, string> onError = null)
        {
            MethodResult mr = new() { Status = MethodStatusCode.Success };

            try
            {
                // On success the response body is never read; only the status code matters.
                HttpResponseMessage result = await HttpClient.GetAsync(url);

                if (result.IsSuccessStatusCode)
                {
                    onSuccess?.Invoke();
                    return mr;
                }
                else
                {
                    Handle401(result);
                    string errorMsgs = await result.Content.ReadAsStringAsync();
                    throw new Exception(errorMsgs);
                }
            }
            catch (Exception ex)
            {
                mr.Status = MethodStatusCode.Error;
                mr.Message = ex.Message;

                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }

            return mr;
        }

        /// <summary>
        /// For doing GET calls
        /// </summary>
        public async Task<MethodResult<T>> GetJson<T>(string url, Action onSuccess = null, Action<string, string> onError = null)
        {
            // If anything fails, Model keeps the default value of T, and callers must check Status
            // before using it.
            MethodResult<T> mr = new() { Status = MethodStatusCode.Success };
          
            try
            {
                HttpResponseMessage result = await HttpClient.GetAsync(url);

                if (result.IsSuccessStatusCode)
                {
                    string responseString = await result.Content.ReadAsStringAsync();
                    // If deserialization throws, the catch turns it into an Error result and Model
                    // stays default. onSuccess runs only after Model has been set. If onSuccess
                    // itself throws, Status becomes Error even though Model is already filled.
                    mr.Model = JsonConvert.DeserializeObject<T>(responseString);
                    onSuccess?.Invoke();
                }
                else
                {
                    Handle401(result);
                    string errorMsgs = await result.Content.ReadAsStringAsync();
                    throw new Exception(errorMsgs);
                }
            }
            catch (Exception ex)
            {
                mr.Status = MethodStatusCode.Error;
                mr.Message = ex.Message;

                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }

            return mr;
        }

        /// <summary>
        /// For doing POST calls
        /// </summary>
        public async Task<MethodResult> PostJson(string url, object obj, Action onSuccess = null, Action<string, string> onError = null)
        {
            MethodResult mr = new() { Status = MethodStatusCode.Success };

            try
            {
                // Serialization happens inside the try, so an object Newtonsoft cannot serialize
                // gives an Error result and no request is sent.
                string stringJson = JsonConvert.SerializeObject(obj);
                StringContent content = new(stringJson, Encoding.UTF8, "application/json");

                HttpResponseMessage result = await HttpClient.PostAsync(url, content);

                if (result.IsSuccessStatusCode)
                {
                    onSuccess?.Invoke();
                    return mr;
                }
                else
                {
                    Handle401(result);
                    string errorMsgs = await result.Content.ReadAsStringAsync();
                    throw new Exception(errorMsgs);
                }
            }
            catch (Exception ex)
            {
                mr.Status = MethodStatusCode.Error;
                mr.Message = ex.Message;

                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }

            return mr;
        }

        /// <summary>
        /// For doing POST calls
        /// </summary>
        public async Task<MethodResult<T>> PostJson<T>(string url, object obj, Action onSuccess = null, Action<string, string> onError = null)
        {
            // Same as the untyped PostJson, but the success body is deserialized into Model.
            MethodResult<T> mr = new() { Status = MethodStatusCode.Success };

            try
            {
                string stringJson = JsonConvert.SerializeObject(obj);
                StringContent content = new(stringJson, Encoding.UTF8, "application/json");

                HttpResponseMessage result = await HttpClient.PostAsync(url, content);

                if (result.IsSuccessStatusCode)
                {
                    string responseString = await result.Content.ReadAsStringAsync();
                    mr.Model = JsonConvert.DeserializeObject<T>(responseString);
                    onSuccess?.Invoke();
                }
                else
                {
                    Handle401(result);
                    string errorMsgs = await result.Content.ReadAsStringAsync();
                    throw new Exception(errorMsgs);
                }
            }
            catch (Exception ex)
            {
                mr.Status = MethodStatusCode.Error;
                mr.Message = ex.Message;

                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }

            return mr;
        }

        /// <summary>
        /// For doing POST calls
        /// </summary>
        public async Task<MethodResult<T>> PostFiles<T>(string url, object obj, ICollection<TaldevelStreamContent> files, Action onSuccess = null, Action<string, string> onError = null)
        {
            // Sends a multipart form that holds an optional JSON part plus one part for each file.
            MethodResult<T> mr = new() { Status = MethodStatusCode.Success };

            try
            {
                using MultipartFormDataContent content = new();
                if (obj != null)
                {
                    string stringJson = JsonConvert.SerializeObject(obj);
                    // The JSON is sent as a text/plain form field named dto. The server has to
                    // read that field and parse it as JSON itself.
                    StringContent dto = new(stringJson, Encoding.UTF8, "text/plain");
                    content.Add(dto, "dto");
                }

                // Every file goes under the same field name, files, with its own file name. A null
                // collection throws here and is reported as an Error; an empty collection sends
                // only the dto part, if there is one.
                foreach (var file in files)
                {
                    content.Add(file.StreamContent, "files", file.FileName);
                }

                HttpResponseMessage result = await HttpClient.PostAsync(url, content);

                if (result.IsSuccessStatusCode)
                {
                    string responseString = await result.Content.ReadAsStringAsync();
                    mr.Model = JsonConvert.DeserializeObject<T>(responseString);
                    onSuccess?.Invoke();
                }
                else
                {
                    Handle401(result);
                    string errorMsgs = await result.Content.ReadAsStringAsync();
                    throw new Exception(errorMsgs);
                }
            }
            catch (Exception ex)
            {
                mr.Status = MethodStatusCode.Error;
                mr.Message = ex.Message;

                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }

            return mr;
        }

        /// <summary>
        /// For doing PUT calls
        /// </summary>
        public async Task<MethodResult<T>> PutJson<T>(string url, object obj, Action onSuccess = null, Action<string, string> onError = null)
        {
            // PUT counterpart of PostJson<T>: obj is sent as JSON, and the success body is
            // deserialized into Model.
            MethodResult<T> mr = new() { Status = MethodStatusCode.Success };

            try
            {
                string stringJson = JsonConvert.SerializeObject(obj);
                StringContent content = new(stringJson, Encoding.UTF8, "application/json");

                HttpResponseMessage result = await HttpClient.PutAsync(url, content);

                if (result.IsSuccessStatusCode)
                {
                    string responseString = await result.Content.ReadAsStringAsync();
                    mr.Model = JsonConvert.DeserializeObject<T>(responseString);
                    onSuccess?.Invoke();
                }
                else
                {
                    Handle401(result);
                    string errorMsgs = await result.Content.ReadAsStringAsync();
                    throw new Exception(errorMsgs);
                }
            }
            catch (Exception ex)
            {
                mr.Status = MethodStatusCode.Error;
                mr.Message = ex.Message;

                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }

            return mr;
        }

        /// <summary>
        /// For doing PUT calls
        /// </summary>
        public async Task<MethodResult> PutJson(string url, object obj, Action onSuccess = null, Action<string, string> onError = null)
        {
            // Like PutJson<T>, but the caller gets only the status and message, not a model.
            MethodResult mr = new() { Status = MethodStatusCode.Success };

            try
            {
                string stringJson = JsonConvert.SerializeObject(obj);
                StringContent content = new(stringJson, Encoding.UTF8, "application/json");

                HttpResponseMessage result = await HttpClient.PutAsync(url, content);

                if (result.IsSuccessStatusCode)
                {
                    string responseString = await result.Content.ReadAsStringAsync();
                    onSuccess?.Invoke();
                }
                else
                {
                    Handle401(result);
                    string errorMsgs = await result.Content.ReadAsStringAsync();
                    throw new Exception(errorMsgs);
                }
            }
            catch (Exception ex)
            {
                mr.Status = MethodStatusCode.Error;
                mr.Message = ex.Message;

                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }

            return mr;
        }

        /// <summary>
        /// For doing PATCH calls
        /// </summary>
        public async Task Patch(string url, Action onSuccess = null, Action<string, string> onError = null)
        {
            // Returns no MethodResult, so failures reach the caller only through onError and the
            // log.
            try
            {
                // A null content sends the PATCH with no body; the URL alone identifies the
                // operation.
                HttpResponseMessage result = await HttpClient.PatchAsync(url, null);
                if (result.IsSuccessStatusCode)
                    onSuccess?.Invoke();
                else
                {
                    Handle401(result);
                    string errorMsgs = await result.Content.ReadAsStringAsync();
                    throw new Exception(errorMsgs);
                }
            }
            catch (Exception ex)
            {
                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }
        }


        /// <summary>
        /// For doing DELETE calls
        /// </summary>
        public async Task<MethodResult> Delete(string url, Action onSuccess = null, Action<string, string> onError = null)
        {
            MethodResult mr = new() { Status = MethodStatusCode.Success };

            try
            {
                // A null url becomes an empty relative URI, which resolves to the HttpClient's
                // BaseAddress itself.
                HttpResponseMessage result = await HttpClient.DeleteAsync(url ?? "");
                // The body is read before the status is checked. On failure it is read again below
                // to build the exception message.
                string responseString = await result.Content.ReadAsStringAsync();

                if (result.IsSuccessStatusCode)
                    onSuccess?.Invoke();
                else
                {
                    Handle401(result);
                    string errorMsgs = await result.Content.ReadAsStringAsync();
                    throw new Exception(errorMsgs);
                }
            }
            catch (Exception ex)
            {
                mr.Status = MethodStatusCode.Error;
                mr.Message = ex.Message;

                LogError(url, ex.Message);
                onError?.Invoke(url, ex.Message);
            }

            return mr;
        }

        /// <summary>
        /// Unlike the other methods, this one has no try/catch. A non-success status makes
        /// HttpClient.GetByteArrayAsync throw HttpRequestException straight to the caller, with no
        /// logging and no toaster warning.
        /// </summary>
        public async Task<byte[]> GetByteArrayAsync(string url)
        {
            // RelativeOrAbsolute accepts both forms; a relative URL is resolved against
            // BaseAddress.
            Uri uri = new Uri(url, UriKind.RelativeOrAbsolute);
            return await HttpClient.GetByteArrayAsync(uri);
        }

        #region Private Methods

        protected void Handle401(HttpResponseMessage response)
        {
            // Warns only when the response is 401 and the request carried an authorization header
            // (HttpHeaders.Contains ignores case). A 401 for a request sent without credentials
            // passes silently.
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized && response.RequestMessage.Headers.Contains("authorization"))
            {
                _toaster.Warning("401");
            }
        }

        protected void LogError(string url, string errorMsg)
        {
            // Example: url "api/items" with message "Not found" logs "Error calling: api/items,
            // Not found".
            Logger.LogError($"Error calling: {url}, {errorMsg}");
        }

        public void SetErgodotisHeader(int selectedErgodotisId)
        {
            // Remove must come before Add, because Add appends a value instead of replacing it;
            // without the Remove the header would carry every id ever selected. The change applies
            // to all later requests through this HttpClient instance, including requests from
            // other components that share it.
            HttpClient.DefaultRequestHeaders.Remove("ErgodotisId");
            HttpClient.DefaultRequestHeaders.Add("ErgodotisId", selectedErgodotisId.ToString());
            // Writes the same id to a cookie named ErgodotisId through CookieService, after the
            // header has been updated.
            _cookieService.CreateCookie("ErgodotisId", selectedErgodotisId.ToString(), 99);
        }
        #endregion
    }
}
