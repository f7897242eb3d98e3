/*
 * Adds get, create, update and delete calls for ProtypoMisthodosiasEidosMisthodosiasDetailDto to
 * the inherited CRUD service on "/api/ProtypoMisthodosias". Each call builds a URL from baseUrl
 * and sends it through the inherited httpSvc. Failures go to the inherited toasterShowError, and
 * each call returns the response Model. Create, update and delete also pass a private callback
 * that shows a success toast through the inherited toaster.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.Core.Extensions;
using System;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    public class ProtypaMisthodosiasHttpService : CrudHttpService<ProtypoMisthodosiasDetailDto, int>
    {
        public ProtypaMisthodosiasHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider) : base(taldevelHttpClient, serviceProvider)
        {
            this.baseUrl = "/api/ProtypoMisthodosias";
        }

        public async Task<ProtypoMisthodosiasEidosMisthodosiasDetailDto> GetProtypoMisthodosiasEidosMisthodosiasById(int Id)
        {
            // The id goes in the path, so Id 5 requests
            // ".../GetProtypoMisthodosiasEidosMisthodosiasById/5".
            string url = $"{baseUrl}/GetProtypoMisthodosiasEidosMisthodosiasById/{Id}";
            return (await this.httpSvc.GetJson<ProtypoMisthodosiasEidosMisthodosiasDetailDto>(url, null,
                this.toasterShowError)).Model;
        }

        public async Task<ProtypoMisthodosiasEidosMisthodosiasDetailDto> CreateProtypoMisthodosiasEidosMisthodosias(ProtypoMisthodosiasEidosMisthodosiasDetailDto dto)
        {
            string url = baseUrl + "/CreateProtypoMisthodosiasEidosMisthodosias";
            // successSave runs as the success callback, and the Model from the response is
            // returned, not the dto passed in.
            var method = await this.httpSvc.PostJson<ProtypoMisthodosiasEidosMisthodosiasDetailDto>(url, dto, successSave, this.toasterShowError);
            ProtypoMisthodosiasEidosMisthodosiasDetailDto res = method.Model;
            return res;

        }
        public async Task<ProtypoMisthodosiasEidosMisthodosiasDetailDto> UpdateProtypoMisthodosiasEidosMisthodosias(ProtypoMisthodosiasEidosMisthodosiasDetailDto dto)
        {
            string url = baseUrl + "/UpdateProtypoMisthodosiasEidosMisthodosias";
            // Sent as PUT with the whole dto in the body; no id is put in the URL.
            var method = await this.httpSvc.PutJson<ProtypoMisthodosiasEidosMisthodosiasDetailDto>(url, dto, successUpdate, this.toasterShowError);
            ProtypoMisthodosiasEidosMisthodosiasDetailDto res = method.Model;
            return res;

        }
        public async Task<bool> DeleteProtypoMisthodosiasEidosMisthodosias(int Id)
        {
            string url = $"{baseUrl}/DeleteProtypoMisthodosiasEidosMisthodosias/{Id}";
            // The delete goes out through GetJson as a GET with the id in the path, with
            // successDelete as the success callback.
            await this.httpSvc.GetJson<bool>(url, successDelete, this.toasterShowError);
            return true;
        }

        /// <summary>
        /// These three handlers cover success only; failure messages come from the inherited
        /// toasterShowError.
        /// </summary>
        private void successSave()
        {
            this.toaster.Success("Η δημιουργία του Είδους Μισθοδοσίας ολοκληρώθηκε!", "Δημουργία");
        }
        private void successUpdate()
        {
            this.toaster.Success("Η αποθήκευση του Είδους Μισθοδοσίας ολοκληρώθηκε!", "Ενημέρωση");
        }
        private void successDelete()
        {
            this.toaster.Success("Η διαγραφή του Είδους Μισθοδοσίας ολοκληρώθηκε!", "Διαγραφή");
        }
    }
}
