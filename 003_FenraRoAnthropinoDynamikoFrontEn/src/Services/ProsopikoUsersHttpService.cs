/*
 * Reuses the base users HTTP client as it is, except that it points requests at the
 * /api/ProsopikoUsers route by overwriting the inherited baseUrl.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.Core;
using FenraRo.Dms.Core;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Sotsera.Blazor.Toaster;
using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class ProsopikoUsersHttpService : UsersHttpService
    {
        public ProsopikoUsersHttpService(CrudHttpClient http, IToaster toaster, ILogger<UsersHttpService> logger, IServiceProvider serviceProvider)
            : base(http, toaster, logger, serviceProvider)
        {
            // Assigned after the base constructor has run, so this value replaces any base address
            // set there.
            baseUrl = "/api/ProsopikoUsers";
        }
    }
}
