/*
 * Sends JSON CRUD requests through one shared HttpClient and routes every failure to one error
 * path. Each request method sends its call and, on a success status, runs the optional onSuccess
 * and returns the body deserialized with Newtonsoft. On any other status it calls Handle401 and
 * throws an exception that carries the response body, which its own catch logs and passes to
 * HandleError. Methods that return a value give default(T) on any failure, so callers get null for
 * reference types. SetFiscalYear changes a default header on the shared HttpClient, so every later
 * request from this instance carries the new year.
 */
using FenraRo.Finance.FrontEnd.Services.Data;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using FenraRo.Core.Extensions;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
    public class CrudHttpClient
    {
        /// <summary>
        /// Shared by all request methods; its DefaultRequestHeaders hold the OikEtosId value set by
        /// SetFiscalYear.
        /// </summary>
        protected readonly System.Net.Http.HttpClient httpClient;

        private readonly ILogger _logger;
        private readonly AppStateService _appStateService;
        protected readonly IToaster _toaster;
        private IJSRuntime _JSRuntime { get; set; }
        /// <summary>
        /// Raised with the new id only after the header, browser storage and FiscalYearId have all
        /// been updated.
        /// </summary>
        public event EventHandler<int> OnFiscalYearChanged;
        /// <summary>
        /// String form of the id last passed to SetFiscalYear.
        /// </summary>
        public string FiscalYearId;
        /// <summary>
        /// Fallback error display, used by HandleError when the caller gives no onError; the url
        /// argument is not read.
        /// </summary>
        protected readonly Action<string, string> toasterShowError;

        public CrudHttpClient(HttpClient httpClient, ILogger<CrudHttpClient> logger, IJSRuntime JSRuntime, IToaster toaster, AppStateService appStateService)
        {
            this.httpClient = httpClient;
            _logger = logger;
            _JSRuntime = JSRuntime;
            _appStateService = appStateService;
            _toaster = toaster;

            // If the message, with single quotes removed, starts with "[", it is parsed as a JSON
            // string list and each entry gets its own toast; for example ["A","B"] gives two
            // toasts, "A" and "B". Other text gives one toast, and any exception while parsing
            // also falls back to one toast with the whole message.
            toasterShowError = (string url, string errorMsg) =>
            {
                System.Console.WriteLine(errorMsg);
                try
                {
                    if (errorMsg.Replace("'", "").StartsWith("["))
                    {
                        List<string> errors = JsonConvert.DeserializeObject<List<string>>(errorMsg);
                        foreach (var error in errors)
                        {
                            toaster.Error(error, "Σφάλμα");
                        }
                    }
                    else
                        toaster.Error(errorMsg, "Σφάλμα");
                }
                catch (Exception)
                {
                    toaster.Error(errorMsg, "Σφάλμα");
                }

            };
        }
        /// <summary>
        /// Remove comes before Add because Add appends a second value to an existing header rather
        /// than replacing it. The page must define the global JS functions setToLocalStorage and
        /// setToSessionStorage, since they are invoked by name.
        /// </summary>
        public async Task SetFiscalYear(int fiscalYearid)
        {
            httpClient.DefaultRequestHeaders.Remove("OikEtosId");
            httpClient.DefaultRequestHeaders.Add("OikEtosId", fiscalYearid.ToString());
            await _JSRuntime.InvokeAsync<bool>("setToLocalStorage", "selectedEtosXrisisId", fiscalYearid.ToString());
            await _JSRuntime.InvokeAsync<bool>("setToSessionStorage", "selectedEtosXrisisId", fiscalYearid.ToString());
            FiscalYearId = fiscalYearid.ToString();

            OnFiscalYearChanged?.Invoke(this, fiscalYearid);
        }

        /// <summary>
        /// Ignores the response body on success. Unlike the other methods, it logs ex.Message
        /// rather than GetAllMessages.
        /// </summary>
        public async Task Get(string url, Action onSuccess = null, Action<string, string> onError = null)
        {
            try
            {
                var result = await httpClient.GetAsync(url).ConfigureAwait(false);
                if (result.IsSuccessStatusCode)
                {
                    onSuccess?.Invoke();
                    return;
                }
                Handle401(result);
                // Throwing here sends an error status down the same catch path as a network
                // exception, so both reach LogError and HandleError.
                throw new Exception(await result.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                LogError(url, ex.Message);
                HandleError(url, onError, ex);
            }
        }

        /// <summary>
        /// A 404 with body "Not found" makes Handle401 do nothing, throws "Not found", logs it,
        /// calls onError or shows a toast, and returns default(T).
        /// </summary>
        public async Task<T> GetJson<T>(string url, Action onSuccess = null, Action<string, string> onError = null)
        {
            try
            {
                HttpResponseMessage result = await httpClient.GetAsync(url).ConfigureAwait(false);
                if (result.IsSuccessStatusCode)
                {
                    // A deserialization failure also lands in the catch; onSuccess runs only after
                    // the body has been parsed.
                    var resultObject = JsonConvert.DeserializeObject<T>(await result.Content.ReadAsStringAsync());
                    onSuccess?.Invoke();
                    return resultObject;
                }
                Handle401(result);
                throw new Exception(await result.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
            catch (Exception ex)
            {
				LogError(url, ex.GetAllMessages());
                HandleError(url, onError, ex);
            }
            return default(T);
        }

        /// <summary>
        /// A caller-supplied onError fully replaces the toast; the two never both run.
        /// </summary>
        private void HandleError(string url, Action<string, string> onError, Exception ex)
        {
            if (onError != null)
            {
                onError?.Invoke(url, ex.GetAllMessages());
            }
            else
            {
                toasterShowError(url, ex.GetAllMessages());
            }
        }

        /// <summary>
        /// Serializes obj with Newtonsoft as UTF-8 application/json; the response body is ignored
        /// on success.
        /// </summary>
        public async Task PostJson(string url, object obj, Action onSuccess = null, Action<string, string> onError = null)
        {
            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(obj), Encoding.UTF8, "application/json");
                var result = await httpClient.PostAsync(url, content);
                if (result.IsSuccessStatusCode)
                {
                    onSuccess?.Invoke();
                    return;
                }
                Handle401(result);
                throw new Exception(await result.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                LogError(url, ex.GetAllMessages());
                HandleError(url, onError, ex);
            }
        }

        /// <summary>
        /// Same flow as GetJson, with the JSON body posted first; returns default(T) on any
        /// failure.
        /// </summary>
        public async Task<T> PostJson<T>(string url, object obj, Action onSuccess = null, Action<string, string> onError = null)
        {
            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(obj), Encoding.UTF8, "application/json");

                var result = await httpClient.PostAsync(url, content).ConfigureAwait(false);
                if (result.IsSuccessStatusCode)
                {
                    var resultObject = JsonConvert.DeserializeObject<T>(await result.Content.ReadAsStringAsync());

                    onSuccess?.Invoke();
                    return resultObject;
                }
                Handle401(result);
                throw new Exception(await result.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                LogError(url, ex.GetAllMessages());
                HandleError(url, onError, ex);
            }

            return default(T);

        }

        /// <summary>
        /// PUT counterpart of PostJson&lt;T&gt;; returns default(T) on any failure.
        /// </summary>
        public async Task<T> PutJson<T>(string url, object dto, Action onSuccess = null, Action<string, string> onError = null)
        {
            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json");

                var result = await httpClient.PutAsync(url, content).ConfigureAwait(false);
                if (result.IsSuccessStatusCode)
                {
                    var resultObject = JsonConvert.DeserializeObject<T>(await result.Content.ReadAsStringAsync());


                    onSuccess?.Invoke();
                    return resultObject;
                }
                Handle401(result);
                throw new Exception(await result.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                LogError(url, ex.GetAllMessages());
                HandleError(url, onError, ex);
            }

            return default(T);

        }

        /// <summary>
        /// Deserializes the DELETE response body into T; returns default(T) on any failure.
        /// </summary>
        public async Task<T> DeleteJson<T>(string url, Action onSuccess = null, Action<string, string> onError = null)
        {
            try
            {
                var result = await httpClient.DeleteAsync(url).ConfigureAwait(false);
                if (result.IsSuccessStatusCode)
                {
                    var resultObject = JsonConvert.DeserializeObject<T>(await result.Content.ReadAsStringAsync());
                        
                    onSuccess?.Invoke();
                    return resultObject;
                }
                Handle401(result);
                throw new Exception(await result.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                LogError(url, ex.GetAllMessages());
                HandleError(url, onError, ex);
            }

            return default(T);

        }
        public async Task Patch(string url, Action onSuccess = null, Action<string, string> onError = null)
        {
            try
            {
                // Sends the PATCH with no content; only the url carries the request data.
                var result = await httpClient.PatchAsync(url, null).ConfigureAwait(false);
                if (result.IsSuccessStatusCode)
                {
                    onSuccess?.Invoke();
                    return;
                }
                Handle401(result);
                throw new Exception(await result.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                LogError(url, ex.GetAllMessages());
                HandleError(url, onError, ex);
            }
        }

        public async Task Delete(string url, Action onSuccess = null, Action<string, string> onError = null)
        {
            try
            {
                // A null url is replaced by "" before the request is sent.
                var result = await httpClient.DeleteAsync(url ?? "");
                await result.Content.ReadAsStringAsync();

                if (result.IsSuccessStatusCode)
                {
                    onSuccess?.Invoke();
                    return;
                }
                Handle401(result);
                throw new Exception(await result.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                LogError(url, ex.GetAllMessages());
                HandleError(url, onError, ex);
            }
        }

        /// <summary>
        /// Warns only when the status is 401 and the request carried an authorization header. It
        /// does not stop the caller, which still throws, so a 401 also produces the normal error
        /// toast or onError call.
        /// </summary>
        protected void Handle401(HttpResponseMessage response)
        {
			if (response.StatusCode == HttpStatusCode.Unauthorized && response.RequestMessage.Headers.Contains("authorization"))
			{
                _toaster.Warning("401");
				
			}
        }

        /// <summary>
        /// Writes the url and message to the logger, and the message alone to standard error.
        /// </summary>
        protected void LogError(string url, string errorMsg)
        {
            _logger.LogError("Error calling: " + url + ", " + errorMsg);
            System.Console.Error.WriteLine(errorMsg);
        }

        /// <summary>
        /// Has no try/catch, so unlike the other methods its failures reach the caller. A relative
        /// url is resolved against the HttpClient's BaseAddress.
        /// </summary>
        public async Task<byte[]> GetByteArrayAsync(string url)
        {
            Uri uri = new Uri(url, UriKind.RelativeOrAbsolute);

            return await httpClient.GetByteArrayAsync(uri);
        }
    }
}
