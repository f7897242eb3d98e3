/*
 * Client-side CRUD service that talks to the "/api/StoicheiaTameiouAsfalisis" endpoints for
 * SymvasiStoicheiaTameiouAsfalisisDto records. Each method builds its URL from the inherited
 * baseUrl, sends the call through the inherited httpSvc and returns the Model of the MethodResult
 * it gets back. Every call passes toasterShowError as its error handler. Delete alone passes a
 * completion callback that shows a success toast.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    using Core.Models;
    using DataModel;
    using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
    using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
    using Microsoft.AspNetCore.Authorization;
    using System;
    using System.Threading.Tasks;
    using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;


    [Authorize]
    public class SymvasiStoicheiaTameiouAsfalisisHttpService : CrudHttpService<SymvasiStoicheiaTameiouAsfalisisDto, int>
    {
        public SymvasiStoicheiaTameiouAsfalisisHttpService(CrudHttpClient http,
                                           IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            // Set in the constructor so every method below builds its URL from it; for example,
            // GetById with Id 7 becomes "/api/StoicheiaTameiouAsfalisis/GetById/7".
            baseUrl = "/api/StoicheiaTameiouAsfalisis";
        }


        /// <summary>
        /// Posts the paging and filter request as JSON to GetFullSubset and unwraps the returned
        /// subset.
        /// </summary>
        public async Task<Subset<SymvasiStoicheiaTameiouAsfalisisDto>> GetSubsetSymvasiStoicheiaTameiouAsfalisisAsync(SubsetRequest subsetRequest)
        {
            var url = $"{baseUrl}/GetFullSubset";
            MethodResult<Subset<SymvasiStoicheiaTameiouAsfalisisDto>> result = await httpSvc.PostJson<Subset<SymvasiStoicheiaTameiouAsfalisisDto>>
                                                                                             (url, subsetRequest, onError: toasterShowError);
            return result.Model;
        }



        public async Task<SymvasiStoicheiaTameiouAsfalisisDto> GetSymvasiStoicheiaTameiouAsfalisisByIdAsync(int Id)
        {
            var url = $"{baseUrl}/GetById/{Id}";
            MethodResult<SymvasiStoicheiaTameiouAsfalisisDto> result = await httpSvc.GetJson<SymvasiStoicheiaTameiouAsfalisisDto>
                                                                          (url, onError: toasterShowError);
            return result.Model;
        }


        public async Task<SymvasiStoicheiaTameiouAsfalisisDto> CreateStoicheiaTameiouAsfalisisAsync(SymvasiStoicheiaTameiouAsfalisisDto dto)
        {
            var url = $"{baseUrl}/Create";
            MethodResult<SymvasiStoicheiaTameiouAsfalisisDto> result = await httpSvc.PostJson<SymvasiStoicheiaTameiouAsfalisisDto>
                                                                             (url, dto, onError: toasterShowError);
            return result.Model;
        }

        public async Task<SymvasiStoicheiaTameiouAsfalisisDto> UpdateStoicheiaTameiouAsfalisisAsync(SymvasiStoicheiaTameiouAsfalisisDto dto)
        {
            var url = $"{baseUrl}/Update";
            // Update sends a PUT to the fixed Update path, and the DTO body carries the record,
            // while Create posts to Create.
            MethodResult<SymvasiStoicheiaTameiouAsfalisisDto> result = await httpSvc.PutJson<SymvasiStoicheiaTameiouAsfalisisDto>
                                                                                        (url, dto, onError: toasterShowError);
            return result.Model;
        }


        public async Task DeleteStoicheiaTameiouAsfalisisAsync(int Id)
        {
            var url = $"{baseUrl}/Delete/{Id}";
            // The delete is sent as a GET with the id in the path. Nothing is returned, and
            // OnDeleteCompleted is passed as the completion callback.
            await httpSvc.GetJson<Task>(url, OnDeleteCompleted, onError: toasterShowError);
        }

        /// <summary>
        /// Shows a fixed Greek success toast reporting that the deletion finished.
        /// </summary>
        void OnDeleteCompleted()
        {
            toaster.Success("Η διαγραφή του αρχείου ολοκληρώθηκε με επιτυχία", "Ενημέρωση");
        }

    }
}
