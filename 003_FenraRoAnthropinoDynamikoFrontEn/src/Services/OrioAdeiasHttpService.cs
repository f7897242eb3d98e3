/*
 * Client-side HTTP service that inherits generic CRUD calls and adds three POST requests, each
 * routed to the shared base URL plus the calling method's name.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Sotsera.Blazor.Toaster;

using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class OrioAdeiasHttpService : CrudHttpService<EidosAdeiasOrioDto, int>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrioAdeiasHttpService"/> class.
        /// </summary>
        public OrioAdeiasHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            // Every route built here starts from this base, so it is set in the constructor before
            // any request.
            baseUrl = "/api/Adeia/OrioAdeias";
        }

        public async Task<Subset<EidosAdeiasOrioDto>> GetSubsetCalculated(SubsetRequest subsetRequest)

        {
            // nameof ties the route to the method name, so renaming the method changes the URL the
            // server must answer.
            var url = $"{baseUrl}/{nameof(GetSubsetCalculated)}";

            // No success callback is passed; toasterShowError is given for failures, and only the
            // response Model is returned.
            var res = await this.httpSvc.PostJson<Subset<EidosAdeiasOrioDto>>(url, subsetRequest, onSuccess: null, toasterShowError);

            return res.Model;
        }


        public async Task<List<ErgazomenosProsopikoMeSymvaseisDto>> GetErgazomenousMeSymvaseisPouKsekinaneStoIdioEtos(MazikosYpologismosOrionRequestDto req)

        {
            var url = $"{baseUrl}/{nameof(GetErgazomenousMeSymvaseisPouKsekinaneStoIdioEtos)}";

            var res = await this.httpSvc.PostJson<List<ErgazomenosProsopikoMeSymvaseisDto>>(url, req, onSuccess: null, toasterShowError);

            return res.Model;
        }


        /// <summary>
        /// Σύμφωνα με τα κριτήρια αναζήτησης που έχει ορίσει ο χρήστης, κατεβάζει τα αντίστοιχα πεδία των
        /// αδειών σε excel 
        /// </summary>
        /// <param name="subsetRequest">Τα κριτήρια αναζήτησης</param>
        public async Task DownloadOriaAdeionExcelAsync(SubsetRequest subsetRequest)
        {
            var url = $"{baseUrl}/{nameof(DownloadOriaAdeionExcelAsync)}";

            // Posts the same criteria type as the subset query; nothing is returned to the caller.
            await httpSvc.DownloadFile(url, subsetRequest, onSuccess: null, toasterShowError);

        }
    }
}
