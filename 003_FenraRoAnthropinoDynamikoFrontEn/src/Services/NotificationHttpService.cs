/*
 * Client-side wrapper for the /api/Notification endpoints that adds, on top of the inherited CRUD
 * calls, a POST which clears unread in-app notifications for the given DTO and returns the
 * server's reply.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class NotificationHttpService : CrudHttpService<NotificationInAppDto, int>
    {
        public NotificationHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            base.baseUrl = "/api/Notification";
        }

        public async Task<NotificationInAppDto> ClearUnreadNotifications(NotificationInAppDto dto)
        {
            var url = $"{baseUrl}/ClearUnreadNotifications";
            // The DTO is sent as the JSON body, and the reply is read back as the same DTO type.
            var response = await httpSvc.PostJson<NotificationInAppDto>(url,dto, null, toasterShowError);
            return response.Model;
        }
    }
}
