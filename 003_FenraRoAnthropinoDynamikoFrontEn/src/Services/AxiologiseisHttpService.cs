/*
 * HTTP client for the Axiologiseis API. It inherits CRUD on AxiologisiDiadikasiaDetailDto keyed by
 * int under /api/Axiologiseis, and adds one call that fetches pages of list DTOs.
 */
using System;
using System.Threading.Tasks;

using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class AxiologiseisHttpService : CrudHttpService<AxiologisiDiadikasiaDetailDto, int>
    {
        private IToaster _toaster;

        public AxiologiseisHttpService(CrudHttpClient http, IServiceProvider serviceProvider, IToaster toaster) : base(http, serviceProvider)
        {
            baseUrl = "/api/Axiologiseis";
            _toaster = toaster;
        }

        /// <summary>
        /// Returns the base GetSubset task without awaiting it, so the caller awaits the page of
        /// list DTOs from the GetListSubset action directly.
        /// </summary>
        public Task<Subset<AxiologisiDiadikasiaListDto>> GetSubsetAxiologisieis(SubsetRequest subsetRequest)
        {
            return GetSubset<AxiologisiDiadikasiaListDto>(subsetRequest, "GetListSubset");
        }
    }
}
