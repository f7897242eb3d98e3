/*
 * Client for ErgazomenosEntaksiApochorisiDto records keyed by int at the EntaksiApochorisi route.
 * It adds one call that fetches a page of these records as a Subset.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.Core.Models;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class ErgazomenosEntaksiApochorisiHttpService : CrudHttpService<ErgazomenosEntaksiApochorisiDto, int>
    {
        public ErgazomenosEntaksiApochorisiHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            this.baseUrl = "/api/EntaksiApochorisi";
        }

        public async Task<Subset<ErgazomenosEntaksiApochorisiDto>?> GetErgazomenosEntaksiApochorisiSubset(SubsetRequest subsetRequest)
        {
            var url = $"{baseUrl}/GetErgazomenosEntaksiApochorisiSubset";
            // Posts subsetRequest as the JSON body and routes failures to toasterShowError. The
            // returned Model is nullable, so callers must handle null.
            var result = await httpSvc.PostJson<Subset<ErgazomenosEntaksiApochorisiDto>?>(url, subsetRequest, onError: toasterShowError);

            return result.Model;
        }

    }
}
