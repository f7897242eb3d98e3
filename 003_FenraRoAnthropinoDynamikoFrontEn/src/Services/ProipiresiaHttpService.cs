/*
 * Calls the server's Proipiresia endpoints for an int-keyed CRUD DTO. The base class handles the
 * standard CRUD calls, and this class adds a subset query that can be filtered and sorted.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    [Authorize]
    public class ProipiresiaHttpService : CrudHttpService<ErgazomenosProypiresiaDto, int>
    {
        public ProipiresiaHttpService(CrudHttpClient http, IServiceProvider serviceProvider)
            : base(http, serviceProvider)
        {
            this.baseUrl = "/api/Proipiresia";
        }

        public async Task<Subset<ErgazomenosProypiresiaDto>?> GetListSubset(SubsetRequest subsetRequest)
        {
            // Posts the SubsetRequest as JSON, shows any error through the inherited toaster
            // handler, and returns Model as received.
            var result = await this.httpSvc.PostJson<Subset<ErgazomenosProypiresiaDto>>($"{this.baseUrl}/GetListSubset", subsetRequest,
                           onError: this.toasterShowError);
            return result.Model;
        }
    }
}
