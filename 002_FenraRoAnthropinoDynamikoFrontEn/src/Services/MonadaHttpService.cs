/*
 * Wraps the server's Monada endpoints for the front end. Each method builds a path under baseUrl,
 * sends it through the inherited httpSvc as a GET, POST, PUT or DELETE, and returns the response's
 * Model. Every call passes toasterShowError as its error callback. Every write also passes one of
 * the private methods at the bottom, which raises a success toast, so callers need not notify the
 * user themselves. The list of EidosMonadasDto is fetched once and then kept in a field for the
 * life of the instance.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services
{
    public class MonadaHttpService : CrudHttpService<MonadaDto, int>
    {
        /// <summary>
        /// Every path below is built from baseUrl, so changing the value set here moves every
        /// endpoint this service calls.
        /// </summary>
        public MonadaHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            baseUrl = "/api/Monada";
        }

        /// <summary>
        /// A null value means the list has not been loaded yet; only GetEidiMonadasCachedAsync
        /// fills this field.
        /// </summary>
        private List<EidosMonadasDto> lstEidiMonadas;

        public async Task<MonadaDto> GetMonadaByIdAsync(int monadaId)
        {
            // The id goes into the path, so monadaId 7 gives "/api/Monada/GetMonadaById/7".
            var resource = $"{baseUrl}/GetMonadaById/{monadaId}";
            return (await httpSvc.GetJson<MonadaDto>(resource, null, toasterShowError)).Model;
        }

        /// <summary>
        /// The request is posted as the JSON body. The success callback is null, so reads raise no
        /// toast.
        /// </summary>
        public async Task<Subset<MonadaDto>> GetSubset(SubsetRequest subsetRequest)
        {
            var baseApi = baseUrl + "/SubsetMonada";

            return (await httpSvc.PostJson<Subset<MonadaDto>>(baseApi, subsetRequest, null, toasterShowError)).Model;
        }

        public async Task<GoneisMonadasDto> GetGoneisMonadas(GoneisMonadasRequest request)
        {
            var baseApi = baseUrl + "/GoneisMonadas";

            return (await httpSvc.PostJson<GoneisMonadasDto>(baseApi, request, null, toasterShowError)).Model;
        }

        public async Task<Subset<MonadaDto>> GetSubsetMonadesDropdown(SubsetRequest subsetRequest)
        {
            var baseApi = baseUrl + "/SubsetMonadesDropdown";

            return (await httpSvc.PostJson<Subset<MonadaDto>>(baseApi, subsetRequest, null, toasterShowError)).Model;
        }

        public async Task<Subset<MonadaMeGoneaDto>> GetSubsetMonadaMeGonea(SubsetRequest subsetRequest)
        {
            var baseApi = baseUrl + "/SubsetMonadaMeGonea";

            return (await httpSvc.PostJson<Subset<MonadaMeGoneaDto>>(baseApi, subsetRequest, null, toasterShowError)).Model;
        }

        public async Task<Subset<DiadochiMonadasDto>> GetSubsetDiadochiMonadas(SubsetRequest subsetRequest)
        {
            var baseApi = baseUrl + "/SubsetDiadochiMonadas";

            return (await httpSvc.PostJson<Subset<DiadochiMonadasDto>>(baseApi, subsetRequest, null, toasterShowError)).Model;
        }

        /// <summary>
        /// Sends the same PUT to "/Monada" as Update. Only the toast differs: this one reports an
        /// edit, Update reports an update.
        /// </summary>
        public async Task<MonadaDto> UpdateMonada(MonadaDto dto)
        {
            var baseApi = baseUrl + "/Monada";

            return (await httpSvc.PutJson<MonadaDto>(baseApi, dto, MonadaEditedSuccessfullySoNotifyUser, toasterShowError)).Model;
        }

        /// <summary>
        /// If the fetch returns null, the field stays null and the next call fetches again. Two
        /// calls made before the first one finishes each reach the server.
        /// </summary>
        public async Task<List<EidosMonadasDto>> GetEidiMonadasCachedAsync()
        {
            if (lstEidiMonadas == null)
            {
                lstEidiMonadas = await GetEidiMonadasAsync();
            }
            return lstEidiMonadas;
        }

        public async Task<List<EidosMonadasDto>> GetEidiMonadasAsync()
        {
            var baseApi = baseUrl + "/EidiMonadas";

            return (await httpSvc.GetJson<List<EidosMonadasDto>>(baseApi, null, toasterShowError)).Model;
        }

        /// <summary>
        /// Overrides the base Update, so code holding the base CrudHttpService type also reaches
        /// "/Monada" and gets the update toast.
        /// </summary>
        public override async Task<MonadaDto> Update(MonadaDto dto)
        {
            var baseApi = baseUrl + "/Monada";

            return (await httpSvc.PutJson<MonadaDto>(baseApi, dto, MonadaUpdatedSuccessfullySoNotifyUser, toasterShowError)).Model;
        }

        /// <summary>
        /// The id is appended to the path, so id 5 gives "/api/Monada/Monada/5".
        /// </summary>
        public async override Task Delete(int id)
        {
            var sId = $"{baseUrl}/Monada/{id}";

             await httpSvc.Delete(sId, MonadaDeletedSuccessfullySoNotifyUser, toasterShowError);
        }

        /// <summary>
        /// Create and update share the "/DiadochiMonadas" path; the HTTP verb, POST here and PUT
        /// below, selects the action.
        /// </summary>
        public async Task<DiadochiMonadasDto> CreateDiadochiMonadas(DiadochiMonadasDto dto)
        {
            var baseApi = baseUrl + "/DiadochiMonadas";

            return (await httpSvc.PostJson<DiadochiMonadasDto>(baseApi, dto, DiadochiCreatedSuccessfullySoNotifyUser, toasterShowError)).Model;
        }


        public async Task<DiadochiMonadasDto> UpdateDiadochiMonadas(DiadochiMonadasDto dto)
        {
            var baseApi = baseUrl + "/DiadochiMonadas";

            return (await httpSvc.PutJson<DiadochiMonadasDto>(baseApi, dto, DiadochiUpdatedSuccessfullySoNotifyUser, toasterShowError)).Model;
        }


        /// <summary>
        /// Uses the same path as create and update, with the id added, e.g.
        /// "/api/Monada/DiadochiMonadas/3".
        /// </summary>
        public async Task DeleteDiadochiMonadas(int id)
        {
            var sId = $"{baseUrl}/DiadochiMonadas/{id}";

            await httpSvc.Delete(sId, DiadochiDeletedSuccessfullySoNotifyUser, toasterShowError);
        }





        /// <summary>
        /// Each callback below passes a Greek message and title to toaster.Success. They run only
        /// when httpSvc invokes them after a write succeeds.
        /// </summary>
        private void MonadaEditedSuccessfullySoNotifyUser()
        {
            toaster.Success("Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
        }

        private void MonadaUpdatedSuccessfullySoNotifyUser()
        {
            toaster.Success("Η ενημέρωση της εγγραφής ολοκληρώθηκε με επιτυχία", "Ενημέρωση");
        }


        private void MonadaDeletedSuccessfullySoNotifyUser()
        {
            toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή");
        }

        private void DiadochiCreatedSuccessfullySoNotifyUser()
        {
            toaster.Success("Η δημιουργία της διαδοχής ολοκληρώθηκε με επιτυχία", "Δημιουργία");
        }

        private void DiadochiUpdatedSuccessfullySoNotifyUser()
        {
            toaster.Success("Η ενημέρωση της διαδοχής ολοκληρώθηκε με επιτυχία", "Ενημέρωση");
        }

        private void DiadochiDeletedSuccessfullySoNotifyUser()
        {
            toaster.Success("Η διαγραφή της διαδοχής ολοκληρώθηκε με επιτυχία", "Διαγραφή");
        }



    }
}
