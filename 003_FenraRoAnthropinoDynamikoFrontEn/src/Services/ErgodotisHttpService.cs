/*
 * Client for the /api/Ergodotis endpoints. It inherits the generic CRUD calls from CrudHttpService
 * and adds two GET lookups. Each lookup builds a route from an id, fetches JSON through the
 * inherited httpSvc, reports errors through the inherited toasterShowError, and returns only the
 * result's Model.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Newtonsoft.Json;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class ErgodotisHttpService : CrudHttpService<ErgodotisDto, int>
    {
        public ErgodotisHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            baseUrl = "/api/Ergodotis";
        }

        public async Task<ErgodotisDto> GetErgodoti(int ergodotisIds)
        {
            // The id becomes a path segment, so 5 gives /api/Ergodotis/GetErgodoti/5.
            var url = $"{this.baseUrl}/GetErgodoti/{ergodotisIds}";
            var result = await this.httpSvc.GetJson<ErgodotisDto>(url, null, this.toasterShowError);

            return result.Model;
        }

        public async Task<ErgodotisDto> GetErgodotisByErgazomenosId(int ergazomenosId)
        {
            // Same pattern as GetErgodoti, but the lookup key is the employee id.
            var url = $"{this.baseUrl}/GetErgodotisByErgazomenosId/{ergazomenosId}";
            var result = await this.httpSvc.GetJson<ErgodotisDto>(url, null, this.toasterShowError);

            return result.Model;
        }

    }
}
