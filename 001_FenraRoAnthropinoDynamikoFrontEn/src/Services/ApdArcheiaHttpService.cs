/*
 * Client-side wrapper that calls the server's ApdArcheia endpoints over HTTP, reusing the plumbing
 * of CrudHttpService for an ApdArcheioDto keyed by int. The constructor fixes baseUrl. Every
 * method except the subset one appends its own route segment to baseUrl, then hands the call to
 * the inherited httpSvc along with an optional success callback and the shared toasterShowError
 * handler. Data-returning methods unwrap response.Model, while the export and certificate methods
 * trigger a file download instead. The private one-line helpers at the end only raise Greek
 * success toasts for the calls that pass them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    public class ApdArcheiaHttpService : CrudHttpService<ApdArcheioDto, int>
    {
        public ApdArcheiaHttpService(CrudHttpClient taldevelHttpClient, IServiceProvider serviceProvider)
            : base(taldevelHttpClient, serviceProvider)
        {
            // Assigned after the base constructor has run, so the base constructor itself cannot
            // see this value. Every route below is relative to it; for example, apdArcheioId 5
            // gives /api/ApdArcheia/ExportApdArcheio/5.
            baseUrl = "/api/ApdArcheia";
        }

        public async Task<AddYpologismousErgazomenonInApdArcheioResponse> AddYpologismousErgazomenonInApdArcheio(AddYpologismousErgazomenonInApdArcheioRequest request)
        {
            string url = $"{baseUrl}/AddYpologismousErgazomenonInApdArcheio";
            // The lambda hands the success toast to httpSvc, and failures go to the inherited
            // toasterShowError. Only the Model of the response wrapper is returned to the caller.
            var response = await httpSvc.PostJson<AddYpologismousErgazomenonInApdArcheioResponse>(url, request, () => ApdYpologismosErgazomenonAddSuccess(), base.toasterShowError);
            return response.Model;
        }

        public async Task<DeletedYpologismousMisthodosiasInApdArcheioResponse> DeletedYpologismousMisthodosiasInApdArcheio(DeletedYpologismousMisthodosiasInApdArcheioRequest request)
        {
            string url = $"{baseUrl}/DeletedYpologismousMisthodosiasInApdArcheio";
            var response = await httpSvc.PostJson<DeletedYpologismousMisthodosiasInApdArcheioResponse>(url, request, () => ApdYpologismosMisthodosiaDeleteSuccess(), base.toasterShowError);
            return response.Model;
        }

        public async Task<List<ApdSfalma>> GetExportApdArcheioSfalmata(int apdArcheioId)
        {
            string url = $"{baseUrl}/GetExportApdArcheioSfalmata/{apdArcheioId}";
            // The success callback is null, so fetching the error list shows no toast; only
            // failures are reported.
            var response = await httpSvc.GetJson<List<ApdSfalma>>(url, null, base.toasterShowError);
            return response.Model;
        }

        public async Task CopySelectedStoicheia(CopyEggrafiApdRequestDto requestDto)
        {
            string url = $"{baseUrl}/CopySelectedStoicheia";
            // Uses the PostJson form without a type argument, so nothing is read back and callers
            // only await completion.
            await httpSvc.PostJson(url, requestDto, () => CopySelectedStoicheiaSuccess(), base.toasterShowError);
        }

        public async Task ExportApdArcheio(int apdArcheioId)
        {
            string url = $"{baseUrl}/ExportApdArcheio/{apdArcheioId}";
            // Downloads the exported file rather than returning data. ExportApdSynodeutikoArcheio
            // below follows the same pattern on its own route.
            await base.httpSvc.DownloadFile(url, null, base.toasterShowError);
        }

        public async Task ExportApdSynodeutikoArcheio(int apdArcheioId)
        {
            string url = $"{baseUrl}/ExportApdSynodeutikoArcheio/{apdArcheioId}";
            await httpSvc.DownloadFile(url, null, base.toasterShowError);
        }

        public async Task<ArcheioApdSumsDetailDto> GetSynolaPosaArcheiouApd(int archeioId)
        {
            string url = $"{baseUrl}/GetSynolaPosaArcheiouApd/{archeioId}";
            var response = await httpSvc.GetJson<ArcheioApdSumsDetailDto>(url, null, base.toasterShowError);
            return response.Model;
        }

        public async Task<ApdArcheioStoicheioDto> UpdateApdArcheioStoicheio(ApdArcheioStoicheioDto dto)
        {
            string url = $"{baseUrl}/UpdateApdArcheioStoicheio";
            // Sent as PUT, and the dto read back from the response is returned, so callers should
            // use the result rather than keep relying on the object they passed in.
            var response = await httpSvc.PutJson<ApdArcheioStoicheioDto>(url, dto, () => ApdErgazomenoiUpdateSuccessMess(), base.toasterShowError);
            return response.Model;
        }

        public async Task DeleteApdArcheioStoicheio(DeleteErgazomenoiApdRequest deleteRequest)
        {
            string url = $"{baseUrl}/DeleteApdArcheioStoicheio";
            // Deletion goes through a POST carrying the DeleteErgazomenoiApdRequest body, not
            // through an HTTP DELETE with an id in the route.
            await httpSvc.PostJson(url, deleteRequest, () => ApdErgazomenoiDeleteSuccess(), base.toasterShowError);
        }

        public async Task GetVevaioseisApdByErgazomenoiId(VevaiosiApdRequest request)
        {
            string url = $"{baseUrl}/GetVevaioseisApd";
            // Uses the four-argument DownloadFile, passing the request object where the export
            // methods pass null, and shows no success toast.
            await httpSvc.DownloadFile(url, request, null, base.toasterShowError);
        }

        internal async Task<Subset<FlatternApdArcheioStoicheioDto>> GetSubsetFlatternApdArcheioStoicheia(SubsetRequest subsetRequest)
        {
            // nameof ties the argument passed to GetSubset to this method's name, so renaming the
            // method changes that argument as well.
            return await GetSubset<FlatternApdArcheioStoicheioDto>(subsetRequest, nameof(GetSubsetFlatternApdArcheioStoicheia));
        }

        public async Task<ApdArcheioYpologismosMisthodosiasDto> ApenergopoiisiElegxouPosonAsthenion(ApdArcheioYpologismosMisthodosiasDto dto)
        {
            string url = $"{baseUrl}/ApenergopoiisiElegxouPosonAsthenion";
            // Its success toast shows the same text and title as ApdErgazomenoiUpdateSuccessMess,
            // although it goes through a separate helper.
            var response = await httpSvc.PutJson<ApdArcheioYpologismosMisthodosiasDto>(url, dto, () => ApdErgazomenoiPosaXronoTeleutawaIasisTropopoiithikanSuccess(), base.toasterShowError);
            return response.Model;
        }

        public async Task<ImportApdFilesResponse> ImportApdFiles(List<TaldevelStreamContent> files)
        {
            string url = $"{baseUrl}/ImportApdFiles";
            // PostFiles gets null in place of a request object and takes the list of
            // TaldevelStreamContent as the upload. The toast asks the user to read the returned
            // messages rather than confirming that each file was imported.
            var response = await httpSvc.PostFiles<ImportApdFilesResponse>(url, null, files, () => ImportApdFilesShowMessage(), base.toasterShowError);
            return response.Model;
        }

        public async Task<bool> RefreshErgazomenoiData(int archeiaApdId)
        {
            string url = $"{baseUrl}/RefreshErgazomenoiData/{archeiaApdId}";
            // A GET that still carries a success toast; the bool taken from Model is returned
            // unchanged.
            var response = await httpSvc.GetJson<bool>(url, () => ApdErgazomenoiUpdateSuccess(), base.toasterShowError);
            return response.Model;
        }

        public async Task<AddYpologismousErgazomenonInApdArcheioResponse> RecalcDataInApdArcheio(AddYpologismousErgazomenonInApdArcheioRequest request)
        {
            string url = $"{baseUrl}/RecalcDataInApdArcheio";
            // Reuses the request and response types of AddYpologismousErgazomenonInApdArcheio, but
            // targets the RecalcDataInApdArcheio route and shows a different toast.
            var response = await httpSvc.PostJson<AddYpologismousErgazomenonInApdArcheioResponse>(url, request, () => ApdErgazomenoiDataUpdateSuccess(), base.toasterShowError);
            return response.Model;
        }

        /// <summary>
        /// Each helper below calls toaster.Success with a message and then a title. They take no
        /// arguments, so the lambdas above only wrap them.
        /// </summary>
        private void ApdYpologismosErgazomenonAddSuccess() => toaster.Success("Ο υπολογισμός δεδομένων ΑΠΔ αρχείου έγινε με επιτυχία", "Υπολογισμός Δεδομένων");

        private void ApdYpologismosMisthodosiaDeleteSuccess() => toaster.Success("Η διαγραφή του υπολογισμού από το αρχείο ΑΠΔ έγινε με επιτυχία", "Υπολογισμός Δεδομένων");

        private void CopySelectedStoicheiaSuccess() => toaster.Success("Η αντιγραφή των στοιχείων ΑΠΔ έγινε με επιτυχία", "Αντιγραφή Στοιχείων");

        private void ApdErgazomenoiDataUpdateSuccess() => toaster.Success("Η ανανέωση δεδομένων ΑΠΔ αρχείου έγινε με επιτυχία", "Ανανέωση Δεδομένων");

        private void ImportApdFilesShowMessage() => toaster.Success("Η εισαγωγή των αρχείων ΑΠΔ ολοκληρώθηκε δείτε τα σχετικά μηνύματα.", "Εισαγωγή των αρχείων ΑΠΔ");

        private void ApdErgazomenoiUpdateSuccess() => toaster.Success("Η ανανέωση των δεδομένων εργαζομένων έγινε με επιτυχία", "Ανανέωση Εργαζομένων");

        private void ApdErgazomenoiUpdateSuccessMess() => toaster.Success("Η ενημέρωση των δεδομένων έγινε με επιτυχία", "Ενημέρωση Δεδομένων");

        private void ApdErgazomenoiDeleteSuccess() => toaster.Success("Η διαγραφή ολοκληρώθηκε με επιτυχία", "Διαγραφή");

        private void ApdErgazomenoiPosaXronoTeleutawaIasisTropopoiithikanSuccess() => toaster.Success("Η ενημέρωση των δεδομένων έγινε με επιτυχία", "Ενημέρωση Δεδομένων");
    }
}
