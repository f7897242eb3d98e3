/*
 * Binds the shared CRUD HTTP service to the "/api/Prokatavoli" route for ProkatavoliDto records
 * keyed by int.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    public class ProkatavoliHttpService : CrudHttpService<ProkatavoliDto, int>
    {
        public ProkatavoliHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider)
        {
            // baseUrl is a base-class field, and it is set here after the base constructor has
            // run.
            this.baseUrl = "/api/Prokatavoli";
        }

    }
}
