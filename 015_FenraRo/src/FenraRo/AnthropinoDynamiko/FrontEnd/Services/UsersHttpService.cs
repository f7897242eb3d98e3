/*
 * Client for /api/Users: it inherits the CRUD calls against that base URL and adds calls that
 * refresh a users store, send the SignalR connection id, list users in the auth server but not in
 * the app, and import one such user. It keeps its own client, toaster and error callback; that
 * callback shows the message as one toast, without the base class's array splitting, and only the
 * import call passes it.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.Core.Models;

using Microsoft.Extensions.Logging;

using Newtonsoft.Json;

using Sotsera.Blazor.Toaster;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services
{
    public class UsersHttpService : CrudHttpService<AppUserDto, string>, IUsersHttpService
    {
        protected readonly CrudHttpClient _http;
        protected readonly IToaster _toaster;
        protected readonly Action<string, string> _toasterShowError;

        public UsersHttpService(CrudHttpClient http, IToaster toaster, ILogger<UsersHttpService> logger, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            // Set first, since every inherited CRUD method prefixes its URL with baseUrl.
            baseUrl = "/api/Users";
            _http = http;
            _toaster = toaster;
            _toasterShowError = (string url, string errorMsg) => toaster.Error(errorMsg, "Σφάλμα");
        }

        public async Task RefreshUsersStore()
        {
            var url = baseUrl + "/RefreshUsersStore";
            await _http.GetJson<bool>(url);
        }

        public async Task SendUserSignalRConnectionId(string connectionId)
        {
            var url = baseUrl + "/SendUserSignalRConnectionId";
            await _http.PostJson(url, connectionId);
        }

        public async Task<List<AuthServerUserDto>> GetUsersInAuthButNotInApp()
        {
            var url = baseUrl + "/GetUsersInAuthButNotInApp";
            var usersResponse = await _http.GetJson<List<AuthServerUserDto>>(url);
            return usersResponse.Model;
        }

        public async Task<AppUserDto> ImportUserFromAuth(AuthServerUserDto appUserDto)
        {
            var url = baseUrl + "/ImportUserFromAuth";
            var userResponse = await _http.PostJson<AppUserDto>(url, appUserDto, () => _toaster.Success("Έγινε εισαγωγή του χρήστη.", "Ενημέρωση"), _toasterShowError);
            return userResponse.Model;
        }
    }
}
