/*
 * Sends create, update, delete and subset requests for TopothetisiDto records to endpoints under
 * "/api/Ergazomenos", plus a lookup of AnaplirosiDto lists and a batch creation call. Each method
 * builds a URL from the baseUrl set in the constructor, hands it to the inherited httpSvc helper
 * with a success callback and the inherited toasterShowError, and returns the Model of the
 * response. Create and Update share the same "/Topothetisi" path and differ only in HTTP verb.
 */
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using Microsoft.Extensions.Logging;
using Telerik.FontIcons;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services
{
    public class TopothetisiHttpService : CrudHttpService<TopothetisiDto, int>
    {
        public TopothetisiHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider) {
            // Every URL in this class starts with this prefix, so changing it moves all endpoints
            // together.
            baseUrl = "/api/Ergazomenos";
        }

        public override async Task<TopothetisiDto> Create(TopothetisiDto dto)
        {
            var url = $"{baseUrl}/Topothetisi";
            // Create and Update post to the same path, so the server can tell them apart only by
            // POST versus PUT.
            var result = await httpSvc.PostJson<TopothetisiDto>(url, dto, OnCreateSuccess, toasterShowError);
            return result.Model;
        }

        public override async Task<TopothetisiDto> Update(TopothetisiDto dto)
        {
            var url = $"{baseUrl}/Topothetisi";
            var result = await httpSvc.PutJson<TopothetisiDto>(url, dto, OnUpdateSuccess, toasterShowError);
            return result.Model;
        }

        public override async Task Delete(int topothetisiId)
        {
            var url = $"{baseUrl}/Topothetisi/{topothetisiId}";
            // The id goes in the path, not the body; for example, id 42 gives
            // "/api/Ergazomenos/Topothetisi/42".
            await httpSvc.Delete(url, OnDeleteSuccess, toasterShowError);
        }

        public override async Task<Subset<TopothetisiDto>> GetFullSubset(SubsetRequest subsetRequest)
        {
            var url = $"{baseUrl}/SubsetTopothetisi";
            // The subset request travels in a POST body rather than a query string, and null is
            // passed where the write methods pass a success callback.
            var result = await httpSvc.PostJson<Subset<TopothetisiDto>>(url, subsetRequest, null, toasterShowError);
            return result.Model;
        }

        public async Task<List<AnaplirosiDto>> GetAnapliroseisThesis(int thesiId)
        {
            string url = $"{baseUrl}/AnapliroseisThesis/{thesiId}";

            // Like the subset read, this passes null in place of a success callback; for example,
            // thesiId 7 targets "/api/Ergazomenos/AnapliroseisThesis/7".
            var response = await httpSvc.GetJson<List<AnaplirosiDto>>(url, null, toasterShowError);

            return response.Model;
        }

        /// <summary>
        /// These three callbacks are passed to Create, Update and Delete; each shows a success
        /// toast with a fixed message and the same title.
        /// </summary>
        private void OnCreateSuccess() => toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
        private void OnUpdateSuccess() => toaster.Success("Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
        private void OnDeleteSuccess() => toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");

        public async Task<List<int>> TheseisMeErgazomenous(List<ThesiCreateMeTopothetisiDto> thesiMeErgazomenoDtos)
        {
            var url = $"{baseUrl}/CreateTheseisMeErgazomenous";
            // The response body is read as a list of integers and returned as is; a single call
            // sends the whole list.
            var result = await httpSvc.PostJson<List<int>>(url, thesiMeErgazomenoDtos, OnMassiveCreateSuccess, toasterShowError);
            return result.Model;
        }
        private void OnMassiveCreateSuccess() => toaster.Success("Η Μαζική Δημιουργία Θέσεων ολοκληρώθηκε με επιτυχία", "Επιτυχία");
    }
}
