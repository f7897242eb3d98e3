/*
 * Client-side service for the server's YpiresiaskesMetavoles endpoints. It inherits generic CRUD
 * calls for YpiresiakiMetavoliDto keyed by int and adds calls for ProelefsiMetavolisDto records
 * under the same base URL. Each call builds a URL from baseUrl, sends it through httpSvc with
 * toasterShowError as the error handler, and returns the response's Model.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class YpiresiaskesMetavolesHttpService : CrudHttpService<YpiresiakiMetavoliDto, int>
    {
        public YpiresiaskesMetavolesHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            // Every method below appends its action to this prefix, e.g.
            // "/api/YpiresiaskesMetavoles/CreateProelefsiMetavolis".
            baseUrl = "/api/YpiresiaskesMetavoles";
        }


        public async Task<Subset<ProelefsiMetavolisDto>> GetFullSubsetProelefsiMetavolis(SubsetRequest subsetRequest)
        {
            var url = $"{baseUrl}/GetFullSubsetProelefsiMetavolis";
            // The SubsetRequest is sent as the JSON body of a POST.
            var result = await httpSvc.PostJson<Subset<ProelefsiMetavolisDto>>(url, subsetRequest, onError: toasterShowError);
            return result.Model;

        }

        public async Task<ProelefsiMetavolisDto> CreateProelefsiMetavolis(ProelefsiMetavolisDto dto)
        {
            var url = $"{baseUrl}/CreateProelefsiMetavolis";
            var result = await httpSvc.PostJson<ProelefsiMetavolisDto>(url, dto, onError: toasterShowError);
            return result.Model;
        }

        public async Task<ProelefsiMetavolisDto> UpdateProelefsiMetavolis(ProelefsiMetavolisDto dto)
        {
            var url = $"{baseUrl}/UpdateProelefsiMetavolis";
            // The URL carries no id, so the record to update is identified only by the dto body.
            var result = await httpSvc.PutJson<ProelefsiMetavolisDto>(url, dto, onError: toasterShowError);
            return result.Model;

        }

        public async Task DeleteProelefsiMetavolis(int id)
        {
            var url = $"{baseUrl}/DeleteProelefsiMetavolis/{id}";
            // The response is not returned to the caller.
            var result = await httpSvc.Delete(url, onError: toasterShowError);
        }

        public async Task<List<ProelefsiMetavolisDto>> GetProelefseisMetavolis(SubsetRequest subsetRequest)
        {
            var url = $"{baseUrl}/GetProelefseisMetavolis";
            // Returns a plain list, without the Subset wrapper.
            var result = await httpSvc.PostJson<List<ProelefsiMetavolisDto>>(url, subsetRequest, onError: toasterShowError);
            return result.Model;
        }
    }
}
