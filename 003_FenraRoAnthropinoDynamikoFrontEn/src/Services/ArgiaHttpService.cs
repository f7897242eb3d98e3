/*
 * HTTP client for the Argia resource. It inherits CRUD calls on ArgiaDto keyed by int, roots them
 * at /api/Argia, and adds one PATCH call keyed by etos.
 */
using System;
using System.Threading.Tasks;

using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class ArgiaHttpService : CrudHttpService<ArgiaDto, int>
    {
        public ArgiaHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            baseUrl = "/api/Argia";
        }

        /// <summary>
        /// Issues a PATCH to the relative path CreateArgiesEtous/{etos}. For example, etos 5
        /// becomes CreateArgiesEtous/5.
        /// </summary>
        public async Task CreateArgiesEtous(int etos)
        {
            await Patch($"CreateArgiesEtous/{etos}");
        }
    }
}
