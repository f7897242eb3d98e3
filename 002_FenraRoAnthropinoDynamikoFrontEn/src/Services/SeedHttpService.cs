/*
 * Fetches ThesiDto records over HTTP, pointing the inherited CRUD operations at "/api/Monada" and
 * adding a lookup of one ThesiDto by integer id.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services
{
    using System;
    using System.Threading.Tasks;

    using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
    using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

    public class SeedHttpService : CrudHttpService<ThesiDto, int>
    {
        public SeedHttpService(CrudHttpClient http, IServiceProvider serviceProvider)
            : base(http, serviceProvider)
        {
            // Every URL this class builds starts from this base path.
            this.baseUrl = "/api/Monada";
        }

        public async Task<ThesiDto> GetThesiByIdAsync(int thesiId)
        {
            string url = $"{this.baseUrl}/GetThesiById/{thesiId}";
            // Errors go to the inherited toasterShowError handler; only the response's Model is
            // returned to the caller.
            var result = await this.httpSvc.GetJson<ThesiDto>(url, null, this.toasterShowError);

            return result.Model;
        }
    }
}
