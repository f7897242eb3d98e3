/*
 * Wraps the server's ExternalNotifications endpoints for the front end. Each method appends an
 * action name to one base route, calls the shared CRUD HTTP client, and returns the response's
 * Model. Every call passes the same error callback, which shows the message in a toast. Listing
 * calls post a SubsetRequest in the body, while single-item calls put the id in the path.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Sotsera.Blazor.Toaster;
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services
{
    public class ExternalNotificationsHttpService
    {
        protected readonly CrudHttpClient httpSvc;
        protected readonly IToaster toaster;
        protected readonly Action<string, string> toasterShowError;
        
        private string baseUrl => $"api/ExternalNotifications";

        public ExternalNotificationsHttpService(
            CrudHttpClient http, 
            ILogger<PairsHttpService> logger,
            IServiceProvider serviceProvider)
        {
            this.httpSvc = http;
            // GetRequiredService throws if no IToaster is registered, so constructing this service
            // needs the toaster in the container.
            this.toaster = serviceProvider.GetRequiredService<IToaster>();
            // The url argument is ignored. Only the error message reaches the toast, under a fixed
            // title.
            this.toasterShowError = (url, errorMsg) => this.toaster.Error(errorMsg, title: "Σφάλμα");
        }

        public async Task<Subset<NotificationJobDto>> GetSubsetNotificationJobs(SubsetRequest subsetRequest)
        {
            var url = this.baseUrl + "/GetSubsetNotificationJobs";
            // The SubsetRequest goes in the body and controls which page of jobs the server
            // returns.
            var response = await httpSvc.PostJson<Subset<NotificationJobDto>>(url, subsetRequest,
               onError: toasterShowError);
            return response.Model;
        }

        public async Task<NotificationJobDto> GetNotificationJobAsync(int id)
        {
            var url = $"{this.baseUrl}/GetNotificationJobById/{id}";
            var response = await httpSvc.GetJson<NotificationJobDto>(url, onError: toasterShowError);
            return response.Model;
        }

        public async Task<Subset<NotificationEmailDetailDto>> GetSubsetNotificationEmails(SubsetRequest subsetRequest)
        {
            var url = this.baseUrl + "/GetSubsetNotificationEmails";
            var response = await httpSvc.PostJson<Subset<NotificationEmailDetailDto>>(url, subsetRequest,
               onError: toasterShowError);
            return response.Model;
        }

        public async Task<NotificationEmailDetailDto> SendNotificationById(int id)
        {
            var url = $"{this.baseUrl}/SendNotificationById/{id}";
            // Sends no body (default). The id in the path alone selects the notification to send.
            var response = await httpSvc.PostJson<NotificationEmailDetailDto>(url, default,
                onError: toasterShowError);
            return response.Model;
        }

        public async Task<string> GetNotificationAttachmentBase64(NotificationEmailAttachmentBaseDto dto)
        {
            var url = this.baseUrl + "/GetNotificationAttachmentBase64";
            // The dto in the body identifies the attachment, and the file content comes back as a
            // single Base64 string.
            var response = await httpSvc.PostJson<string>(url,dto,
               onError: toasterShowError);
            return response.Model;
        }
    }
}
