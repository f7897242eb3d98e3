/*
 * Client-side wrapper for the /api/Moriodotiseis endpoints, built on the generic CRUD HTTP base
 * that supplies httpSvc and the toasterShowError callback passed to each call. Subset queries go
 * out as POSTs, while the list of systems is fetched by GET and can be kept per service instance
 * through the cached accessor.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class MoriodotiseisHttpService : CrudHttpService<MoriodotisiDetailDto, int>
    {
        private IToaster _toaster;
        /// <summary>
        /// Holds the first non-null result of GetSystimataMoriodotisis for the life of this
        /// instance and is never cleared.
        /// </summary>
        private List<MoriodotisiSistimaListDto> systimataMoriodotisis;

        public MoriodotiseisHttpService(CrudHttpClient http, IServiceProvider serviceProvider, IToaster toaster) : base(http, serviceProvider)
        {
            base.baseUrl = "/api/Moriodotiseis";
            _toaster = toaster;
        }

        public async Task<Subset<MoriodotisiListDto>> GetSubsetMoriodotiseis(SubsetRequest subsetRequest)
        {
            var url = $"{baseUrl}/GetListSubset";
            var response = await httpSvc.PostJson<Subset<MoriodotisiListDto>>(url, subsetRequest, null, toasterShowError);
            return response.Model;
        }
        public async Task<List<MoriodotisiSistimaListDto>> GetSystimataMoriodotisis()
        {
            var url = $"{baseUrl}/GetSystimataMoriodotisis";
            var response = await httpSvc.GetJson<List<MoriodotisiSistimaListDto>>(url, null, toasterShowError);
            // The null-conditional returns null when there is no response, instead of throwing.
            return response?.Model;
        }

        public async Task<List<MoriodotisiSistimaListDto>> GetSystimataMoriodotisisCached()
        {
            // A null fetch result is not stored, so the next call asks the server again.
            if(systimataMoriodotisis == null)
            {
                systimataMoriodotisis = await GetSystimataMoriodotisis();
            }
            return systimataMoriodotisis;
        }
    }
}
