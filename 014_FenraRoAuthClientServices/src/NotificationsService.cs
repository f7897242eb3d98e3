/*
 * Wraps the authentication server's notification endpoints: email templates, notification groups
 * and subscribers, notification jobs, notification items and their attachment files. Each request
 * method builds an absolute URI from AuthServerUrl, awaits onBeforePostAsync to put a fresh bearer
 * token on the one HttpClient, sends a GET or a JSON POST, and turns the body into a DTO with
 * Newtonsoft. Failed statuses go through _GetErrorMethodResult, which turns the response body into
 * the result's Message. File downloads go through _handleResponseStream, which hands back a
 * DmsStream over the still-open response body. The email-sending methods post multipart form data
 * instead of plain JSON. They share the same token and client path as the other methods.
 */
using System.Net.Http.Headers;
using System.Text;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using FenraRo.Auth.Core.Model.Dtos;
using System.Net;
using FenraRo.Core.Models;
using FenraRo.Core.Models.Common;
using System.Security.Cryptography;
using FenraRo.Dms.Core.Models;
using System.Net.Mime;
using System.IO;

namespace FenraRo.Auth.Client.Services
{
    /// <summary>
    /// Client for the notification endpoints of the authentication server. Every call sends the
    /// bearer token for "FenraRo.Auth.Basic". Most methods wrap the outcome in a MethodResult and
    /// do not throw. The SendNotificationEmailAsync and SendbatchNotificationEmailAsync families
    /// are the exception: they throw on failure.
    /// </summary>
    public class NotificationsService
    {
        protected AuthApiSettings _authClientApiOptions;
        /// <summary>
        /// One client per service instance, created in _DefaultConstructor and never replaced. Its
        /// DefaultRequestHeaders are shared by every call on this instance, so each call rewrites
        /// the Authorization header that concurrent calls also send with.
        /// </summary>
        protected HttpClient _httpClient;

        /// <summary>
        /// Asked for a token on every request with the same fixed scope name. This class keeps no
        /// token between calls.
        /// </summary>
        protected ITokenProvider _tokenProvider;
        /// <summary>
        /// Used for Debug logs of outgoing JSON in the POST methods and Error logs in a subset of
        /// the catch blocks.
        /// </summary>
        private readonly ILogger<NotificationsService> _logger;

        /// <summary>
        /// Stores the token provider and logger, then hands the settings to _DefaultConstructor.
        /// None of the arguments is checked here, so a null settings object first shows up when a
        /// method builds its URI.
        /// </summary>
        public NotificationsService(AuthApiSettings authClientApiOptions, ITokenProvider tokenProvider, ILogger<NotificationsService> logger)
        {
            _tokenProvider = tokenProvider;
            _logger = logger;
            _DefaultConstructor(authClientApiOptions);
        }

        /// <summary>
        /// Keeps the settings and creates the HttpClient that all methods send through.
        /// </summary>
        private void _DefaultConstructor(AuthApiSettings authClientApiOptions)
        {
            _authClientApiOptions = authClientApiOptions;
            _httpClient = new HttpClient();
            // Limit in bytes for the body the client buffers while a send completes. PostAsync
            // waits for the whole body, so the POST methods fail when a response is larger. The
            // GETs use ResponseHeadersRead and return after the headers.
            _httpClient.MaxResponseContentBufferSize = 256000;

        }


        /// <summary>
        /// Called before the GET requests as well as the POSTs. In the MethodResult methods it runs
        /// inside the try, so a token failure becomes an Error result. In the email-sending methods
        /// it propagates to the caller.
        /// </summary>
        protected async Task onBeforePostAsync()
        {
            var token = await _tokenProvider.GetTokenAsync("FenraRo.Auth.Basic");
            // Both a null and an empty token stop the request before anything is sent. The
            // exception carries the scope name.
            if (string.IsNullOrEmpty(token)) throw new TokenExcetpion("FenraRo.Auth.Basic");
            // Replaces the header set by the previous call rather than adding to it.
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }



     

        /// <summary>
        /// Returns the templates the server lists for a code prefix. A null prefix concatenates as
        /// "", so the URI ends in ".../GetAllEmailTemplatesAsync/". A prefix of "INV" gives
        /// ".../GetAllEmailTemplatesAsync/INV". The prefix is appended as is, so a '/' or '?' in it
        /// changes the path or starts a query.
        /// </summary>
        public async Task<MethodResult<List<EmailTemplateDetailDto>>> GetAllEmailTemplatesAsync(string codeStartsWith = null)
        {

            // The URI is built before the try, so a null or malformed AuthServerUrl throws to the
            // caller instead of becoming an Error result. The same holds in every method that
            // builds its URI this way.
            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), "api/EmailTemplates/GetAllEmailTemplatesAsync/" + codeStartsWith);

            // The result starts as Success. Only the error branches below change that, so a
            // successful response whose body is JSON null still returns Success with a null Model.
            MethodResult<List<EmailTemplateDetailDto>> rtn = new MethodResult<List<EmailTemplateDetailDto>>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();


                // ResponseHeadersRead returns as soon as the headers arrive. The body is pulled
                // afterwards by ReadAsStringAsync, or by _GetErrorMethodResult on a failed status.
                var response = await _httpClient.GetAsync(u, HttpCompletionOption.ResponseHeadersRead);


                if (!response.IsSuccessStatusCode)
                {

                    // Returns the same rtn instance, now marked Error, with the server's response
                    // body as its Message.
                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<List<EmailTemplateDetailDto>>(stringResult);
                return rtn;
            }
            catch (Exception ex)
            {
                // Any exception ends up here, including TokenExcetpion, network errors and JSON
                // parse errors. This method does not log; the create and update methods do.
                rtn.Status = MethodStatusCode.Error;
                rtn.Message = ex.Message;
                return rtn;
            }
        }


        /// <summary>
        /// Fetches one template by code. The code is appended unescaped, and a null code yields a
        /// URI ending in ".../GetByCodeAsync/".
        /// </summary>
        public async Task<MethodResult<EmailTemplateDetailDto>> GetEmailTemplateByCodeAsync(string code)
        {

            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), "api/EmailTemplates/GetByCodeAsync/" + code);

            MethodResult<EmailTemplateDetailDto> rtn = new MethodResult<EmailTemplateDetailDto>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();


                var response = await _httpClient.GetAsync(u, HttpCompletionOption.ResponseHeadersRead);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<EmailTemplateDetailDto>(stringResult);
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
        /// Sends the template as JSON and returns the DTO the server echoes back, so fields the
        /// server fills in appear in Model rather than in the argument.
        /// </summary>
        public async Task<MethodResult<EmailTemplateDetailDto>> CreateEmailTemplateAsync(EmailTemplateDetailDto emailTemplateDto)
        {

            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), "api/EmailTemplates/CreateAsync");

            MethodResult<EmailTemplateDetailDto> rtn = new MethodResult<EmailTemplateDetailDto>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();

                var json = JsonConvert.SerializeObject(emailTemplateDto);

                // Writes the full serialized request to the Debug log, so whatever the DTO holds
                // appears in logs when Debug is enabled.
                _logger.LogDebug("Http Call to Create Email Template {0}", json);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                // PostAsync uses the default completion option, so the whole response body is
                // buffered here within the 256000-byte limit before the status is checked.
                var response = await _httpClient.PostAsync(u, content);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<EmailTemplateDetailDto>(stringResult);
                return rtn;
            }
            catch (Exception ex)
            {
                rtn.Status = MethodStatusCode.Error;
                rtn.Message = ex.Message;
                // Logs the exception with its stack trace in addition to returning it in Message.
                _logger.LogError(ex, ex.Message);
                return rtn;
            }
        }

        /// <summary>
        /// Same request shape and flow as CreateEmailTemplateAsync, posted to the update-by-code
        /// endpoint. Which template is changed is whatever the server reads from the DTO.
        /// </summary>
        public async Task<MethodResult<EmailTemplateDetailDto>> UpdateEmailTemplateByCodeAsync(EmailTemplateDetailDto emailTemplateDto)
        {

            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), "api/EmailTemplates/UpdateEmailTemplateByCodeAsync");

            MethodResult<EmailTemplateDetailDto> rtn = new MethodResult<EmailTemplateDetailDto>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();



                var json = JsonConvert.SerializeObject(emailTemplateDto);

                // The Debug text matches the one used by the create calls, so the endpoint is not
                // visible from this log line alone.
                _logger.LogDebug("Http Call to Create Email Template {0}", json);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                var response = await _httpClient.PostAsync(u, content);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<EmailTemplateDetailDto>(stringResult);
                return rtn;
            }
            catch (Exception ex)
            {
                rtn.Status = MethodStatusCode.Error;
                rtn.Message = ex.Message;
                _logger.LogError(ex, ex.Message);
                return rtn;
            }
        }

        /// <summary>
        /// Lists all notification groups with a plain GET and no filter arguments.
        /// </summary>
        public async Task<MethodResult<List<NotificationGroupListDto>>> GetAllNotificationGroupsAsync()
        {

            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), "api/NotificationsGroups/GetAllNotificationGroupsList");

            MethodResult<List<NotificationGroupListDto>> rtn = new MethodResult<List<NotificationGroupListDto>>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();


                var response = await _httpClient.GetAsync(u, HttpCompletionOption.ResponseHeadersRead);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<List<NotificationGroupListDto>>(stringResult);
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
        /// Fetches one notification group by code. The code is appended unescaped, as in
        /// GetEmailTemplateByCodeAsync.
        /// </summary>
        public async Task<MethodResult<NotificationGroupDetailDto>> GetNotificationGroupByCodeAsync(string code)
        {

            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), "api/NotificationsGroups/GetByCodeAsync/" + code);

            MethodResult<NotificationGroupDetailDto> rtn = new MethodResult<NotificationGroupDetailDto>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();


                var response = await _httpClient.GetAsync(u, HttpCompletionOption.ResponseHeadersRead);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<NotificationGroupDetailDto>(stringResult);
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
           /// Lists the subscribers of the group whose code is placed as the last path segment. A
           /// null code leaves the URI ending in a slash.
           /// </summary>
           public async Task<MethodResult<List<NotificationGroupSubscriberDto>>> GetNotificationGroupSubscribersAsync(string notificationGroupCode)
        {
            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), $"api/NotificationsSubscribersClient/GetNotificationGroupSubscribersByCode/{notificationGroupCode}");

            MethodResult<List<NotificationGroupSubscriberDto>> rtn = new MethodResult<List<NotificationGroupSubscriberDto>>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();


                var response = await _httpClient.GetAsync(u, HttpCompletionOption.ResponseHeadersRead);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<List<NotificationGroupSubscriberDto>>(stringResult);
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
         /// Posts the mass-update request as JSON. The server's answer is read as a JSON boolean
         /// into Model, separately from Status, which only reports whether the call itself went
         /// through.
         /// </summary>
         public async Task<MethodResult<bool>> MassUpdateSubscribersEmailAsync(MassSubscribersEmailUpdateDto request)
        {
            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), $"api/NotificationsSubscribersClient/MassUpdateSubscribersEmailAsync");

            MethodResult<bool> rtn = new MethodResult<bool>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();


                // The request is serialized inside the try, so a serialization failure is also
                // returned as an Error result.
                var json = JsonConvert.SerializeObject(request);
                _logger.LogDebug("Http Call to MassUpdateSubscribersEmailAsync {0}", json);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                var response = await _httpClient.PostAsync(u, content);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<bool>(stringResult);
                return rtn;
            }
            catch (Exception ex)
            {
                rtn.Status = MethodStatusCode.Error;
                rtn.Message = ex.Message;
                _logger.LogError(ex, ex.Message);
                return rtn;
            }
        }



        /// <summary>
        /// Creates a notification group through the application-job-key endpoint and returns the
        /// group DTO the server sends back.
        /// </summary>
        public async Task<MethodResult<NotificationGroupDetailDto>> CreateNotificationGroupByApplicationJobKeyAsync(NotificationGroupDetailDto notificationGroupDetailDto)
        {

            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), "api/NotificationsGroups/CreateByApplicationJobKeyAsync");

            MethodResult<NotificationGroupDetailDto> rtn = new MethodResult<NotificationGroupDetailDto>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();

                var json = JsonConvert.SerializeObject(notificationGroupDetailDto);

                _logger.LogDebug("Http Call to Create Email Template {0}", json);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                var response = await _httpClient.PostAsync(u, content);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<NotificationGroupDetailDto>(stringResult);
                return rtn;
            }
            catch (Exception ex)
            {
                rtn.Status = MethodStatusCode.Error;
                rtn.Message = ex.Message;
                _logger.LogError(ex, ex.Message);
                return rtn;
            }
        }

        /// <summary>
        /// Fetches one job by its numeric id in the client DTO shape.
        /// </summary>
        public async Task<MethodResult<NotificationJobClientDto>> GetNotificationJobByIdAsync(int jobId)
        {

            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), $"api/NotificationsJobsClient/GetById/{jobId}");

            MethodResult<NotificationJobClientDto> rtn = new MethodResult<NotificationJobClientDto>()
            {
                Status = MethodStatusCode.Success,

            };
            try
            {
                await onBeforePostAsync();



                var response = await _httpClient.GetAsync(u, HttpCompletionOption.ResponseHeadersRead);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<NotificationJobClientDto>(stringResult);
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
        /// Downloads the paper-notifications document of a job as a file. The response is not
        /// disposed, because the returned DmsStream reads straight from its body.
        /// </summary>
        public async Task<MethodResult<DmsStream>> GetNotificationJobPaperNotificationsDocumentAsync(int jobId)
        {

            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), $"api/NotificationsJobsClient/GetPaperNotificationsDocument/{jobId}");

            MethodResult<DmsStream> rtn = new MethodResult<DmsStream>()
            {
                Status = MethodStatusCode.Success,

            };
            try
            {
                await onBeforePostAsync();



                // The status is checked here before _handleResponseStream, so that helper only
                // receives successful responses from this method.
                var response = await _httpClient.GetAsync(u, HttpCompletionOption.ResponseHeadersRead);
                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }
                // Fills FileName, FileExtension and MimeType from the response headers. A missing
                // header makes the helper throw, and the catch below turns that into an Error
                // result.
                rtn.Model = await _handleResponseStream(response);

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
        /// Posts a filter request and returns a SubSetResponse page of jobs, as the server computes
        /// it from the request.
        /// </summary>
        public async Task<MethodResult<FenraRo.Auth.Core.Model.Dtos.SubSetResponse<NotificationJobClientDto>>> GetNotificationJobsAsync(
                               GetNotificationJobsRequest notificationJobsRequest)
        {

            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), "api/NotificationsJobsClient/GetNotificationJobs");

            MethodResult<FenraRo.Auth.Core.Model.Dtos.SubSetResponse<NotificationJobClientDto>> rtn = new MethodResult<FenraRo.Auth.Core.Model.Dtos.SubSetResponse<NotificationJobClientDto>>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();

                var json = JsonConvert.SerializeObject(notificationJobsRequest);

                _logger.LogDebug("Http Call to Get NotificationJobs By App Async {0}", json);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                var response = await _httpClient.PostAsync(u, content);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<FenraRo.Auth.Core.Model.Dtos.SubSetResponse<NotificationJobClientDto>>(stringResult);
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
        /// Shared GET helper that takes a prebuilt absolute URL string and deserializes the body
        /// into T. It follows the same Success/Error rules as the explicit methods.
        /// </summary>
        private async Task<MethodResult<T>> GetNotificationJobItems<T>(string url)
        {
            MethodResult<T> rtn = new MethodResult<T>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();


                // The string overload is passed an absolute URL, so the client's BaseAddress plays
                // no part.
                var response = await _httpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();
                rtn.Model = JsonConvert.DeserializeObject<T>(stringResult);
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
        /// Posts a new job and returns the server's copy, which holds any server-assigned values
        /// such as the id.
        /// </summary>
        public async Task<MethodResult<NotificationJobClientDto>> CreateNotificationJobAsync(NotificationJobClientDto notificationJobDetailDto)
        {

            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), "api/NotificationsJobsClient/Create");

            MethodResult<NotificationJobClientDto> rtn = new MethodResult<NotificationJobClientDto>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();

                var json = JsonConvert.SerializeObject(notificationJobDetailDto);

                // Reuses the Debug text of the template methods, so this log line does not name
                // the job endpoint.
                _logger.LogDebug("Http Call to Create Email Template {0}", json);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                var response = await _httpClient.PostAsync(u, content);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<NotificationJobClientDto>(stringResult);
                return rtn;
            }
            catch (Exception ex)
            {
                rtn.Status = MethodStatusCode.Error;
                rtn.Message = ex.Message;
                _logger.LogError(ex, ex.Message);
                return rtn;
            }
        }


        /// <summary>
        /// Posts the job to the update endpoint with the same body shape as
        /// CreateNotificationJobAsync.
        /// </summary>
        public async Task<MethodResult<NotificationJobClientDto>> UpdateNotificationJobAsync(NotificationJobClientDto notificationJobDetailDto)
        {

            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), "api/NotificationsJobsClient/Update");

            MethodResult<NotificationJobClientDto> rtn = new MethodResult<NotificationJobClientDto>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();

                var json = JsonConvert.SerializeObject(notificationJobDetailDto);

                _logger.LogDebug("Http Call to Create Email Template {0}", json);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                var response = await _httpClient.PostAsync(u, content);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<NotificationJobClientDto>(stringResult);
                return rtn;
            }
            catch (Exception ex)
            {
                rtn.Status = MethodStatusCode.Error;
                rtn.Message = ex.Message;
                _logger.LogError(ex, ex.Message);
                return rtn;
            }
        }

        /// <summary>
        /// Deletion is requested with a GET to ".../Delete/{id}". Model holds the boolean the
        /// server returns.
        /// </summary>
        public async Task<MethodResult<bool>> DeleteNotificationJobAsync(int id)
        {
            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), $"api/NotificationsJobsClient/Delete/{id}");

            MethodResult<bool> rtn = new MethodResult<bool>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();

                var response = await _httpClient.GetAsync(u, HttpCompletionOption.ResponseHeadersRead);

                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<bool>(stringResult);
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
        /// Asks the server to start sending a job, for example ".../StartSendNotificationJob/7",
        /// and returns the job in its detail shape rather than the client DTO.
        /// </summary>
        public async Task<MethodResult<NotificationJobDetailDto>> StartSendNotificationJobAsync(int notificationJobId)
        {
            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), $"api/NotificationsJobsClient/StartSendNotificationJob/{notificationJobId}");

            MethodResult<NotificationJobDetailDto> rtn = new MethodResult<NotificationJobDetailDto>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();

                var response = await _httpClient.GetAsync(u, HttpCompletionOption.ResponseHeadersRead);

                if (!response.IsSuccessStatusCode)
                {
                    // Unlike the methods that call _GetErrorMethodResult, the body is not read
                    // here. Message is only the status text, such as "Bad Request".
                    rtn.Status = MethodStatusCode.Error;
                    rtn.Message = response.ReasonPhrase;
                    return rtn;
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<NotificationJobDetailDto>(stringResult);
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
        /// Asks the server to mark a job's paper notifications for sending. The result is the
        /// server's boolean.
        /// </summary>
        public async Task<MethodResult<bool>> SetPaperToSendByJobId(int notificationJobId)
        {
            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), $"api/NotificationsJobsClient/SetPaperToSendByJobId/{notificationJobId}");

            MethodResult<bool> rtn = new MethodResult<bool>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();

                var response = await _httpClient.GetAsync(u, HttpCompletionOption.ResponseHeadersRead);

                if (!response.IsSuccessStatusCode)
                {
                    // As in StartSendNotificationJobAsync, a failed status yields only
                    // ReasonPhrase as the message.
                    rtn.Status = MethodStatusCode.Error;
                    rtn.Message = response.ReasonPhrase;
                    return rtn;
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<bool>(stringResult);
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
        /// Pages through a job's item statuses with skip and take as path segments. jobId 42 with
        /// the defaults gives ".../GetItemsStatusById/42/0/10000". This method is not async, so a
        /// URI error throws synchronously instead of through the returned task.
        /// </summary>
        public Task<MethodResult<List<NotificationItemStatusDto>>> GetNotificationJobItemsByIdAsync(int jobId, int skip = 0, int take = 10000)
        {
            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), $"api/NotificationsJobsClient/GetItemsStatusById/{jobId}/{skip}/{take}");

            return GetNotificationJobItems<List<NotificationItemStatusDto>>(u.ToString());

        }



        /// <summary>
        /// The four overloads differ only in the request DTO type and the endpoint they pick. The
        /// compile-time type of the argument decides which recipient lookup the server uses.
        /// </summary>
        public Task<SendEmailResponseDto> SendNotificationEmailAsync(SendEmailRequestByEmailDto notificationEmailRequest, List<DmsStream> attachments = null)
        {
            return SendNotificationEmailAsync<SendEmailRequestByEmailDto>("/api/NotificationsItemsClient/SendNotificationEmailByEmail", notificationEmailRequest, attachments);
        }
        public Task<SendEmailResponseDto> SendNotificationEmailAsync(SendEmailRequestByUserIdDto notificationEmailRequest, List<DmsStream> attachments = null)
        {
            return SendNotificationEmailAsync<SendEmailRequestByUserIdDto>("/api/NotificationsItemsClient/SendNotificationEmailByUserId", notificationEmailRequest, attachments);
        }
        public Task<SendEmailResponseDto> SendNotificationEmailAsync(SendEmailRequestByUsernameDto notificationEmailRequest, List<DmsStream> attachments = null)
        {
            return SendNotificationEmailAsync<SendEmailRequestByUsernameDto>("/api/NotificationsItemsClient/SendNotificationEmailByUsername", notificationEmailRequest, attachments);
        }

        public Task<SendEmailResponseDto> SendNotificationEmailAsync(SendEmailRequestByTinDto notificationEmailRequest, List<DmsStream> attachments = null)
        {

            return SendNotificationEmailAsync<SendEmailRequestByTinDto>("/api/NotificationsItemsClient/SendNotificationEmailByTin", notificationEmailRequest, attachments);
        }


        /// <summary>
        /// Builds a multipart form with the request as a JSON part plus one part per attachment,
        /// adds the token, posts it and returns the parsed response. Every failure throws; none is
        /// turned into a result object.
        /// </summary>
        public async Task<SendEmailResponseDto> SendNotificationEmailAsync<T>(string url, T notificationEmailRequest, List<DmsStream> attachments)
        {
            using (var multipartContent = new MultipartFormDataContent())
            {
                // Throws inside the using before any token is fetched or request sent, so a null
                // request costs no network call.
                if (notificationEmailRequest == null) throw new Exception("Σφάλμα στην SendNotificationEmailAsync: το notificationEmailRequest είναι null");
                var jsonContent = new StringContent(JsonConvert.SerializeObject(notificationEmailRequest), Encoding.UTF8, "application/json");
                // The JSON request travels as the form part named "dto".
                multipartContent.Add(jsonContent, "dto");

                if (attachments != null)
                {
                    foreach (var attachment in attachments)
                    {
                        // Rewinds each stream so a stream the caller already read is sent from its
                        // start. This assignment throws for streams that cannot seek, and a null
                        // entry in the list throws as well.
                        attachment.Stream.Position = 0;
                        // StreamContent takes over the stream, and disposing multipartContent at
                        // the end of the using disposes it. The caller's attachment streams are
                        // therefore closed once this method returns or throws.
                        var streamContent = new StreamContent(attachment.Stream);
                        // Every file uses the same part name, "attachments". The server tells the
                        // files apart by their FileName values.
                        multipartContent.Add(streamContent, "attachments", attachment.FileName);
                    }
                }


                // The token is fetched only after the form is built. TokenExcetpion is not caught
                // here and reaches the caller.
                await onBeforePostAsync();
                Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), url);
                HttpResponseMessage result = await _httpClient.PostAsync(u, multipartContent);
                if (result.IsSuccessStatusCode)
                {
                    // The body is buffered by PostAsync, within the client's size limit, and then
                    // parsed as the response DTO.
                    return JsonConvert.DeserializeObject<SendEmailResponseDto>(await result.Content.ReadAsStringAsync());
                }
                else
                {
                    string errMessage = await result.Content.ReadAsStringAsync();

                    // The message joins the status name and the raw body. A 400 response with body
                    // "bad dto" throws "httpcode:BadRequest bad dto".
                    throw new Exception($"httpcode:{result.StatusCode} {errMessage}");
                }
            }
        }



        /// <summary>
        /// Batch counterparts of the single-send overloads. Each one wraps a list type in
        /// SendBatchNotificationEmailRequestDto and routes it to its endpoint, with the attachments
        /// shared by the whole batch request.
        /// </summary>
        public Task<SendBatchNotificationEmailResponseDto> SendBatchNotificationEmailAsync(SendBatchNotificationEmailRequestDto<SendBatchEmailRequestByEmailDto> notificationEmailRequest, List<DmsStream> attachments = null)
        {
            return SendbatchNotificationEmailAsync<SendBatchNotificationEmailRequestDto<SendBatchEmailRequestByEmailDto>>("/api/NotificationsItemsClient/SendBatchNotificationEmailByEmailAsync", notificationEmailRequest, attachments);
        }
        public Task<SendBatchNotificationEmailResponseDto> SendBatchNotificationEmailAsync(SendBatchNotificationEmailRequestDto<SendBatchEmailRequestByTinDto> notificationEmailRequests, List<DmsStream> attachments = null)
        {
            return SendbatchNotificationEmailAsync<SendBatchNotificationEmailRequestDto<SendBatchEmailRequestByTinDto>>("/api/NotificationsItemsClient/SendBatchNotificationEmailByTinAsync", notificationEmailRequests, attachments);
        }
        public Task<SendBatchNotificationEmailResponseDto> SendBatchNotificationEmailAsync(SendBatchNotificationEmailRequestDto<SendBatchEmailRequestByUserIdDto> notificationEmailRequests, List<DmsStream> attachments = null)
        {
            return SendbatchNotificationEmailAsync<SendBatchNotificationEmailRequestDto<SendBatchEmailRequestByUserIdDto>>("/api/NotificationsItemsClient/SendBatchNotificationEmailByUserIdAsync", notificationEmailRequests, attachments);
        }
        public Task<SendBatchNotificationEmailResponseDto> SendBatchNotificationEmailAsync(SendBatchNotificationEmailRequestDto<SendBatchEmailRequestByUsernameDto> notificationEmailRequests, List<DmsStream> attachments = null)
        {
            return SendbatchNotificationEmailAsync<SendBatchNotificationEmailRequestDto<SendBatchEmailRequestByUsernameDto>>("/api/NotificationsItemsClient/SendBatchNotificationEmailByUsernameAsync", notificationEmailRequests, attachments);
        }


        /// <summary>
        /// Same multipart flow as SendNotificationEmailAsync&lt;T&gt;: a "dto" JSON part, rewound
        /// attachment parts that are disposed afterwards, the token, then a POST. Only the response
        /// type differs. Failures throw with the same "httpcode:" message format.
        /// </summary>
        public async Task<SendBatchNotificationEmailResponseDto> SendbatchNotificationEmailAsync<T>(string url, T notificationEmailRequest, List<DmsStream> attachments)
        {
            using (var multipartContent = new MultipartFormDataContent())
            {
                // Its null message is the same text as in the single-send method.
                if (notificationEmailRequest == null) throw new Exception("Σφάλμα στην SendNotificationEmailAsync: το notificationEmailRequest είναι null");
                var jsonContent = new StringContent(JsonConvert.SerializeObject(notificationEmailRequest), Encoding.UTF8, "application/json");
                multipartContent.Add(jsonContent, "dto");

                if (attachments != null)
                {
                    foreach (var attachment in attachments)
                    {
                        attachment.Stream.Position = 0;
                        var streamContent = new StreamContent(attachment.Stream);
                        multipartContent.Add(streamContent, "attachments", attachment.FileName);
                    }
                }


                await onBeforePostAsync();
                Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), url);
                HttpResponseMessage result = await _httpClient.PostAsync(u, multipartContent);
                if (result.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<SendBatchNotificationEmailResponseDto>(await result.Content.ReadAsStringAsync());
                }
                else
                {
                    string errMessage = await result.Content.ReadAsStringAsync();

                    throw new Exception($"httpcode:{result.StatusCode} {errMessage}");
                }
            }
        }

        /// <summary>
        /// Posts a filter request and returns a SubSetResponse page of item list DTOs.
        /// </summary>
        public async Task<MethodResult<FenraRo.Auth.Core.Model.Dtos.SubSetResponse<NotificationItemListDto>>> GetNotificationItemsAsync(GetNotificationItemsRequest notificationItemsRequest)
        {

            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), "api/NotificationsItemsClient/GetNotificationItems");

            MethodResult<FenraRo.Auth.Core.Model.Dtos.SubSetResponse<NotificationItemListDto>> rtn = new MethodResult<FenraRo.Auth.Core.Model.Dtos.SubSetResponse<NotificationItemListDto>>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();

                var json = JsonConvert.SerializeObject(notificationItemsRequest);

                _logger.LogDebug("Http Call to Get NotificationItems Async {0}", json);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                var response = await _httpClient.PostAsync(u, content);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<FenraRo.Auth.Core.Model.Dtos.SubSetResponse<NotificationItemListDto>>(stringResult);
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
        /// Overload selected by the request type. It fetches full item details for the ids the
        /// request carries and returns them as a plain list, with no paging wrapper.
        /// </summary>
        public async Task<MethodResult<List<NotificationItemDetailDto>>> GetNotificationItemsAsync(GetNotificationItemsByIdsRequest request)
        {

            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), "api/NotificationsItemsClient/GetNotificationItemsByIds");

            MethodResult<List<NotificationItemDetailDto>> rtn = new MethodResult<List<NotificationItemDetailDto>>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();

                var json = JsonConvert.SerializeObject(request);

                _logger.LogDebug("Http Call to Get NotificationItems Async {0}", json);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                var response = await _httpClient.PostAsync(u, content);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<List<NotificationItemDetailDto>>(stringResult);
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
        /// Downloads every attachment of an item one request at a time, in the order the listing
        /// returns them. If the listing call or a download fails, Status is Error with that call's
        /// message.
        /// </summary>
        public async Task<MethodResult<List<DmsStream>>> GetNotificationItemAttachmentsFilesAsync(int notificationItemId)
        {
            // Model starts as an empty list, so an item with no attachments returns Success with
            // zero streams.
            MethodResult<List<DmsStream>> rtn = new MethodResult<List<DmsStream>>() { Status = MethodStatusCode.Success, Model = new List<DmsStream>() };
            // An Error from the listing call is passed on with its message, and no download is
            // attempted.
            var attachments = await GetNotificationItemAttachmentsAsync(notificationItemId);
            if (attachments.Status != MethodStatusCode.Success)
            {
                rtn.Status = MethodStatusCode.Error;
                rtn.Message = attachments.Message;
                return rtn;
            }
            foreach (var attachment in attachments.Model)
            {
                // Downloads run one after another, and the first failure stops the loop.
                var stream = await GetNotificationItemAttachmentFileAsync(attachment.Id);
                if (stream.Status != MethodStatusCode.Success)
                {
                    rtn.Status = MethodStatusCode.Error;
                    rtn.Message = stream.Message;
                    // Streams downloaded before the failure are still in Model, open, even though
                    // Status is Error.
                    return rtn;
                }
                // Each added stream is a live response stream that the caller must dispose.
                rtn.Model.Add(stream.Model);
            }

            return rtn;
        }
        

        /// <summary>
        /// Returns the attachment metadata of one item. Its Id values feed
        /// GetNotificationItemAttachmentFileAsync.
        /// </summary>
        public async Task<MethodResult<List<NotificationItemAttachmentDto>>> GetNotificationItemAttachmentsAsync(int notificationItemId)
        {

            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), $"api/NotificationsItemsClient/GetNotificationItemAttachments/{notificationItemId}");

            MethodResult<List<NotificationItemAttachmentDto>> rtn = new MethodResult<List<NotificationItemAttachmentDto>>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();


                var response = await _httpClient.GetAsync(u, HttpCompletionOption.ResponseHeadersRead);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<List<NotificationItemAttachmentDto>>(stringResult);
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
        /// Downloads one attachment file by attachment id as a DmsStream over the open response
        /// body, using the same header-driven flow as the paper document download.
        /// </summary>
        public async Task<MethodResult<DmsStream>> GetNotificationItemAttachmentFileAsync(int notificationItemAttachmentId)
        {

            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), $"api/NotificationsItemsClient/GetNotificationItemAttachmentFile/{notificationItemAttachmentId}");

            MethodResult<DmsStream> rtn = new MethodResult<DmsStream>()
            {
                Status = MethodStatusCode.Success,

            };
            try
            {
                await onBeforePostAsync();



                var response = await _httpClient.GetAsync(u, HttpCompletionOption.ResponseHeadersRead);
                // The status is checked before the stream helper runs, so failed downloads report
                // the server's body through _GetErrorMethodResult.
                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }
                rtn.Model = await _handleResponseStream(response);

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
        /// Requests a resend with a GET and returns the server's boolean answer in Model.
        /// </summary>
        public async Task<MethodResult<bool>> ResendNotificationItem(int notificationItemId)
        {
            Uri u = new Uri(new Uri(_authClientApiOptions.AuthServerUrl), $"api/NotificationsItemsClient/ResendNotificationItem/{notificationItemId}");

            MethodResult<bool> rtn = new MethodResult<bool>()
            {
                Status = MethodStatusCode.Success
            };
            try
            {
                await onBeforePostAsync();


                var response = await _httpClient.GetAsync(u, HttpCompletionOption.ResponseHeadersRead);


                if (!response.IsSuccessStatusCode)
                {

                    return await _GetErrorMethodResult(rtn, response);
                }

                var stringResult = await response.Content.ReadAsStringAsync();

                rtn.Model = JsonConvert.DeserializeObject<bool>(stringResult);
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
        /// Marks the given result as Error and fills Message, leaving Model at whatever it already
        /// held, its default in every caller here. It returns the same instance for the caller's
        /// convenience.
        /// </summary>
        private async Task<MethodResult<T>> _GetErrorMethodResult<T>(MethodResult<T> rtn, HttpResponseMessage response)
        {
            rtn.Status = MethodStatusCode.Error;

            try
            {
                // An empty error body gives an empty Message, not the reason phrase. The fallback
                // below only applies when reading the body throws.
                rtn.Message = await response.Content.ReadAsStringAsync();
            }
            catch (Exception)
            {

                // Used only when the body cannot be read, for example when the connection drops
                // mid-read.
                rtn.Message = response.ReasonPhrase;
            }
            return rtn;
        }
        /// <summary>
        /// Turns a successful file response into a DmsStream using Content-Disposition for the name
        /// and Content-Type for the MIME type. Any missing header is reported as an exception that
        /// includes the response body.
        /// </summary>
        private async Task<DmsStream> _handleResponseStream(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
            {
                var ErrMessage = JsonConvert.DeserializeObject<ExceptionResponse>(await response.Content.ReadAsStringAsync());
                var exception = Activator.CreateInstance(Type.GetType(ErrMessage.AssemblyQualifiedName),
                                                                                  ErrMessage.Message);
                throw exception as Exception;
            }
            // Header access below throws NullReferenceException when Content-Disposition or
            // Content-Type is absent. The catch turns that into a descriptive exception.
            try
            {
                DmsStream DmsStream = new DmsStream();

                DmsStream.FileName = response.Content.Headers.ContentDisposition.FileName;
                // "report.pdf" gives ".pdf". A name without a dot gives "". A null name leaves the
                // extension null.
                DmsStream.FileExtension = Path.GetExtension(DmsStream.FileName);
                DmsStream.MimeType = response.Content.Headers.ContentType.MediaType;
                // The stream reads the live response content. Whoever receives the DmsStream must
                // dispose it, or the connection stays in use.
                DmsStream.Stream = await response.Content.ReadAsStreamAsync();
                return DmsStream;
            }
            catch (Exception ex)
            {

                var ErrMessage = await response.Content.ReadAsStringAsync();
                // Three blank-line separators put the server's body on its own lines after the
                // fixed prefix.
                ErrMessage = Environment.NewLine + Environment.NewLine + Environment.NewLine + ErrMessage;
                // The header failure is kept as the inner exception. Callers copy only the outer
                // Message into their result, which includes the response body.
                throw new Exception("Σφάλμα στο _handleResponseStream: Επιστρογή αποό το Dms " + ErrMessage, ex);
            }
        }
    }
}
