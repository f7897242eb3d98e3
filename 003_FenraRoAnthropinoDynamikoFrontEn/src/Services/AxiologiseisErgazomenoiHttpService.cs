/*
 * HTTP client for the AxiologiseisErgazomenoi API. It inherits CRUD on detail DTOs under
 * /api/AxiologiseisErgazomenoi, fetches pages of list DTOs through the GetListSubset action, and
 * inserts many detail records in one request. The injected toaster is used for the success message
 * after that mass insert.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class AxiologiseisErgazomenoiHttpService : CrudHttpService<AxiologisiErgazomenosDetailDto, int>
    {
        /// <summary>
        /// This field only shows the mass-insert success; errors go through the inherited
        /// toasterShowError.
        /// </summary>
        private IToaster _toaster;

        public AxiologiseisErgazomenoiHttpService(CrudHttpClient http, IServiceProvider serviceProvider, IToaster toaster) : base(http, serviceProvider)
        {
            baseUrl = "/api/AxiologiseisErgazomenoi";
            _toaster = toaster;
        }

        public Task<Subset<AxiologisiErgazomenosListDto>> GetSubsetAxiologisieisErgazomenoi(SubsetRequest subsetRequest)
        {
            return GetSubset<AxiologisiErgazomenosListDto>(subsetRequest, "GetListSubset");
        }

        /// <summary>
        /// Sends the whole list as JSON to {baseUrl}/CreateMass in one call, wiring in the success
        /// and error callbacks, then returns the Model of the response.
        /// </summary>
        public virtual async Task<CreateAxiologisiErgazomenosMassResponce> CreateMass(List<AxiologisiErgazomenosDetailDto> lst)
        {
            var url = $"{baseUrl}/CreateMass";
            var res = await httpSvc.PostJson<CreateAxiologisiErgazomenosMassResponce>(url, lst,  Create_Success_OnMassInsert, toasterShowError);
            return res.Model;
        }

        private void Create_Success_OnMassInsert()
        {
            _toaster.Success("Η δημιουργία των εγγραφών ολοκληρώθηκε με επιτυχία", "Δημιουργία");
        }
    }
}
