/*
 * Reuses OrganogrammaAuthStateService as it is under the ProsopikoApp namespace, adding and
 * overriding nothing, so its behaviour is entirely the base class's.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.Interfaces;
using Microsoft.Extensions.Logging;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class ProsopikoAuthStateService : OrganogrammaAuthStateService
    {
        /// <summary>
        /// Hands all five dependencies to the base constructor unchanged and in the same order, so
        /// any change to the base constructor's parameters must be mirrored here.
        /// </summary>
        public ProsopikoAuthStateService(IUsersHttpService usersHttpService,
            IUserProfileHttpService userProfileHttpService,
            CrudHttpClient httpClient,
            OrganogrammaFiltersHttpService organogrammaFiltersHttpService,
            IAppStateService appStateService)
            : base(usersHttpService, userProfileHttpService, httpClient, organogrammaFiltersHttpService, appStateService)
        { }
    }
}
