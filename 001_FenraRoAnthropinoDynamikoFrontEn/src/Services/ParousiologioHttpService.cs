/*
 * Wraps HTTP calls to the /api/Parousiologio endpoints on top of the generic CRUD service for
 * KatastasiParousiologiouDto keyed by int. Each method builds a route from baseUrl and sends the
 * request through the inherited httpSvc. Where a result is expected, the method returns the Model
 * of the service result. Query methods either post a SubsetRequest or put ids in the path, and
 * pass null as the third argument. Update, delete and copy pass a private method that shows a
 * success toast instead. toasterShowError is passed on every call.
 */
using System;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components.Authorization;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    /// <summary>
    /// HttpService για τις Παρουσιολόγια του προγράμματος
    /// </summary>
    public class ParousiologioHttpService : CrudHttpService<KatastasiParousiologiouDto, int>
    {
        public ParousiologioHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) 
        :base(taldevelHttpClient, serviceProvider)
        {
            // This is set in the constructor, after the base constructor runs. Every route below
            // is built by appending to this prefix, so changing it moves all of these endpoints at
            // once.
            baseUrl = "/api/Parousiologio";           
        }
        public async Task<Subset<KatastasiParousiologiouListDto>> GetSubsetParousiologiaProsXrisi(SubsetRequest subsetRequest){
            // The SubsetRequest is sent as the JSON body of a POST, and the returned Model is
            // handed back as is. With this prefix the route becomes
            // "/api/Parousiologio/GetSubsetParousiologiaProsXrisi".
            var serviceResult=await httpSvc.PostJson<Subset<KatastasiParousiologiouListDto>>($"{baseUrl}/GetSubsetParousiologiaProsXrisi",subsetRequest, null, toasterShowError);
            return serviceResult.Model;
        }
        public async Task<Subset<GroupedKatastasiParousiologiouErgazomenonDto>> GetSubsetParousiologiaErgazomenou(SubsetRequest subsetRequest){
            var serviceResult=await httpSvc.PostJson<Subset<GroupedKatastasiParousiologiouErgazomenonDto>>($"{baseUrl}/GetSubsetParousiologiaErgazomenou",subsetRequest, null, toasterShowError);
            return serviceResult.Model;
        }
        public async Task<Subset<GroupedKatastasiParousiologiouErgazomenonDto>> GetSubsetParousiologioErgazomenoi(SubsetRequest subsetRequest){
            // The route segment here is SubsetParousiologioErgazomenoi. It lacks the Get prefix
            // that the method name and the other routes use.
            var serviceResult=await httpSvc.PostJson<Subset<GroupedKatastasiParousiologiouErgazomenonDto>>($"{baseUrl}/SubsetParousiologioErgazomenoi",subsetRequest, null, toasterShowError);
            return serviceResult.Model;
        }
               
        /// <summary>
        /// This takes a SubsetRequestIndex rather than a SubsetRequest and returns a
        /// PreviousNextInfoResponse model.
        /// </summary>
        public async Task<PreviousNextInfoResponse> GetPreviousNextInfoParousiologiaErgazomenoi(SubsetRequestIndex subsetRequest){
            var serviceResult=await httpSvc.PostJson<PreviousNextInfoResponse>($"{baseUrl}/GetPreviousNextInfoParousiologiaErgazomenoi",subsetRequest, null, toasterShowError);
            return serviceResult.Model;
        }

        public async Task<GroupedKatastasiParousiologiouErgazomenonDto> GetGroupedParousiologioErgazomenos(int parousiologioId, int ergazomenosId)
        {
            // Both ids go into the path, parousiologioId first and then ergazomenosId. For
            // example, 12 and 7 give "/api/Parousiologio/GetGroupedParousiologioErgazomenos/12/7",
            // and swapping the arguments would address a different record.
            var serviceResult= await httpSvc.GetJson<GroupedKatastasiParousiologiouErgazomenonDto>($"{baseUrl}/GetGroupedParousiologioErgazomenos/{parousiologioId}/{ergazomenosId}", null, toasterShowError);
            return serviceResult.Model;
        }
        /// <summary>
        /// This issues a GET with the same two-id path layout as the grouped lookup. The caller
        /// gets back only a completed Task, with no data.
        /// </summary>
        public async Task KleidomaErgazomenosParousiologioAsync(int parousiologioId, int ergazomenosId)
        {
            var serviceResult= await httpSvc.Get($"{baseUrl}/KleidomaErgazomenosParousiologio/{parousiologioId}/{ergazomenosId}", null, toasterShowError);
        }
        
        public async Task KsekleidomaKatastasisErgazomenouAsync(int parousiologioId, int ergazomenosId)
        {
            var serviceResult= await httpSvc.Get($"{baseUrl}/KsekleidomaKatastasisErgazomenou/{parousiologioId}/{ergazomenosId}", null, toasterShowError);
        }
        public async Task AnatheorisiKatastasisErgazomenouAsync(int parousiologioId, int ergazomenosId)
        {
            var serviceResult= await httpSvc.Get($"{baseUrl}/AnatheorisiKatastasisErgazomenou/{parousiologioId}/{ergazomenosId}", null, toasterShowError);
        }

        public async Task<ParousiologioErgazomenosDto> UpdateParousiologioErgazomenos(ParousiologioErgazomenosDto model)
        {
            // The model travels as the JSON body of a PUT. A callback that shows a success toast
            // is passed along, and the Model from the response is returned to the caller.
            var serviceResult= await httpSvc.PutJson<ParousiologioErgazomenosDto>($"{baseUrl}/UpdateParousiologioErgazomenos", model, () => UpdateEntryRecordedSuccess(), toasterShowError);
            return serviceResult.Model;
        }
        public async Task DeleteParousiologioErgazomenos(int parousiologioErgazomenosId){
            // Only the id is sent, in the path, with no body. A callback that shows a success
            // toast is passed along.
            await httpSvc.Delete($"{baseUrl}/DeleteParousiologioErgazomenos/{parousiologioErgazomenosId}", () => DeleteEntryRecordedSuccess(), toasterShowError);
        }

        public async Task AntigrafiParousiologion( AntigrafiParousiologionRequestDto antigrafiParousiologionRequest){
            // This posts the request body without a typed response, so the method returns nothing
            // beyond completion.
            await httpSvc.PostJson($"{baseUrl}/AntigrafiParousiologion", antigrafiParousiologionRequest, () => AntigrafiParousiologionSuccess(), toasterShowError);
        }
        private void UpdateEntryRecordedSuccess()
        {
            toaster.Success("Η εγγραφή ενημερώθηκε με επιτυχία");
        }
        private void DeleteEntryRecordedSuccess()
        {
            toaster.Success("Η εγγραφή διαγράφηκε με επιτυχία");
        }

        private void AntigrafiParousiologionSuccess()
        {
            toaster.Success("Η αντιγραφή ολοκληρώθηκε με επιτυχία");
        }
    }
    
}
