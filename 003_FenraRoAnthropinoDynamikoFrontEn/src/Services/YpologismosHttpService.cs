/*
 * Wraps the server's /api/Ypologismos endpoints for the Blazor front end. Each method builds a URL
 * under baseUrl, sends one call through the inherited httpSvc helper, and usually returns the
 * Model of the response. toasterShowError is passed as the error handler on every call. Success
 * feedback uses the injected toaster, either as a lambda handed to httpSvc or as a toast shown
 * directly after the await returns. The class keeps no state besides the URL prefix and the
 * toaster, so nothing here forces an order of calls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.Core.Models;
using Sotsera.Blazor.Toaster;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    /// <summary>
    /// The generic arguments tie the inherited CRUD operations to
    /// YpologismosProsopikouErgazomenosDto keyed by int. The methods below add endpoints that go
    /// past plain CRUD: mass decisions, klimakio and vathmos decisions, subsets, file transfer and
    /// protocol numbering.
    /// </summary>
    public class YpologismosHttpService : CrudHttpService<YpologismosProsopikouErgazomenosDto, int>
    {
        /// <summary>
        /// Used for success toasts only. Error display goes through the inherited toasterShowError
        /// handler.
        /// </summary>
        private IToaster _toaster;
        public YpologismosHttpService(CrudHttpClient http, IServiceProvider serviceProvider, IToaster toaster) : base(http, serviceProvider)
        {
            // Every URL in this class is built from this prefix. Changing it moves all endpoints
            // at once, including the inherited CRUD calls if the base class reads baseUrl.
            baseUrl = "/api/Ypologismos";
            _toaster = toaster;
        }

        public async Task<YpologismosProsopikouErgazomenosDto> GetYpologismosProsopikouErgazomenosById(int ypologismosProsopikouErgazomenosId)
        {
            var url = $"{baseUrl}/GetYpologismosProsopikouErgazomenosById/{ypologismosProsopikouErgazomenosId}";
            // The id is placed in the path rather than the query string. null is passed where
            // other methods pass a success lambda, so a plain read shows no success toast.
            return (await httpSvc.GetJson<YpologismosProsopikouErgazomenosDto>(url, null, toasterShowError)).Model;
        }

        public async Task<List<ErgazomenosProsopikoBaseDto>> GetEksaireteousYpologismou(YpologismosProsopikouDto dto)
        {
            var url = $"{baseUrl}/GetEksaireteousYpologismou";
            // Uses POST even though this is a read, because the whole calculation DTO is sent as
            // the body. The reply is the list of employees the calculation leaves out.
            return (await httpSvc.PostJson<List<ErgazomenosProsopikoBaseDto>>(url, dto, null, toasterShowError)).Model;
        }

        public async Task<YpologismosProsopikouErgazomenosDto> GetStoicheiaYpologismouByErgazomenosId(YpologismosRequestDto ypologismosRequest)
        {
            var url = $"{baseUrl}/GetStoicheiaYpologismouByErgazomenosId";
            // The request DTO travels in the body. The result is a single employee-calculation
            // DTO, not a list.
            return (await httpSvc.PostJson<YpologismosProsopikouErgazomenosDto>(url, ypologismosRequest, null, toasterShowError)).Model;
        }

        public async Task<int> CreateMassApofaseisKlimakionByFilters(MassApofaseisRequestDto massApofaseisRequest)
        {
            var url = $"{baseUrl}/CreateMassApofaseisKlimakionByFilters";
            // The server replies with a bare int, which the toast on the next line reads as the
            // number of decisions created.
            var model = await httpSvc.PostJson<int>(url, massApofaseisRequest, null, toasterShowError);
            // The toast runs after the await returns, so it appears whenever PostJson does not
            // throw. It shows model.Model as is: a reply of 12 gives a message counting 12
            // decisions, and a reply of 0 still gives a success toast counting 0.
            _toaster.Success($"Δημιουργήθηκαν {model.Model} Αποφάσεις Κλιμακίου", "Αποφάσεις");
            return model.Model;
        }

        public async Task<List<YpologismosProsopikouErgazomenosListDto>> GetErgazomenousGiaApofasiKlimakiouYpologismou(MassApofaseisMeErgazomenousRequest request)
        {
            var url = $"{baseUrl}/GetErgazomenousGiaApofasiKlimakiouYpologismou";
            // Shares its request type with the two "MeErgazomenous" create methods. The list
            // returned here can therefore be shown to the user before one of them is called with
            // the same kind of request.
            return (await httpSvc.PostJson<List<YpologismosProsopikouErgazomenosListDto>>(url, request, null, toasterShowError)).Model;
        }

        public async Task EpanaforaEkseretaionErgazomenonYpologismou(int id, List<int> selectedForEpanaforaIds)
        {
            var url = $"{baseUrl}/EpanaforaEkseretaionErgazomenonYpologismou/{id}";
            // The calculation id goes in the path and the selected employee ids form the JSON
            // body. The response is not read, and only errors reach the user, through
            // toasterShowError.
            await httpSvc.PostJson(url, selectedForEpanaforaIds, null, toasterShowError);
            // Shown after the await completes, not through the httpSvc callback. It therefore
            // follows every return of PostJson.
            _toaster.Success("Επαναφέρθηκαν οι εργαζόμενοι Επιτυχώς");

        }

        public async Task<int> CreateMassApofaseisKlimakionMeErgazomenous(MassApofaseisMeErgazomenousRequest request)
        {
            var url = $"{baseUrl}/CreateMassApofaseisKlimakionMeErgazomenous";
            // Same pattern as CreateMassApofaseisKlimakionByFilters. The only difference is that
            // the body names the employees explicitly instead of carrying filters.
            var model = await httpSvc.PostJson<int>(url, request, null, toasterShowError);
            _toaster.Success($"Δημιουργήθηκαν {model.Model} Αποφάσεις Κλιμακίου", "Αποφάσεις");
            return model.Model;
        }

        public async Task<List<YpologismosProsopikouErgazomenosListDto>> GetErgazomenousGiaApofasiVathmouYpologismou(MassApofaseisMeErgazomenousRequest request)
        {
            var url = $"{baseUrl}/GetErgazomenousGiaApofasiVathmouYpologismou";
            return (await httpSvc.PostJson<List<YpologismosProsopikouErgazomenosListDto>>(url, request, null, toasterShowError)).Model;
        }

        public async Task<int> CreateMassApofaseisVathmonMeErgazomenous(MassApofaseisMeErgazomenousRequest request)
        {
            var url = $"{baseUrl}/CreateMassApofaseisVathmonMeErgazomenous";
            // The count returned here is for grade decisions. The toast on the next line labels it
            // with the vathmos wording, not the klimakio wording.
            var model = await httpSvc.PostJson<int>(url, request, null, toasterShowError);
            _toaster.Success($"Δημιουργήθηκαν {model.Model} Αποφάσεις Βαθμού", "Αποφάσεις");
            return model.Model;
        }

        public async Task UpdateApofaseisYpologismouFromApofaseisErgazomenon(int ypologismosProsopikouId)
        {
            var url = $"{baseUrl}/UpdateApofaseisYpologismouFromApofaseisErgazomenon/{ypologismosProsopikouId}";
            // Sent as GET even though its name suggests an update. The reply is a pair of two
            // counts.
            var model = (await httpSvc.GetJson<Pair<int, int>>(url, null, toasterShowError));
            // Key is read as the matched klimakio decisions and Value as the matched vathmos
            // decisions. For example, a reply of Key 3 and Value 5 produces a message listing 3
            // and 5.
            _toaster.Success($"Αντιστοιχήθηκαν {model.Model.Key} Αποφάσεις Κλιμακίου και {model.Model.Value} Αποφάσεις Βαθμού", "Αποφάσεις");
        }

        public async Task<KlimakioApofasiDto> CreateKlimakioApofasi(KlimakioApofasiDto klimakioApofasiDto)
        {
            var url = $"{baseUrl}/KlimakioApofasi/Create";
            // The success lambda is handed to httpSvc rather than run here, so whether and when it
            // fires depends on PostJson. The result is the created DTO as the server returns it.
            return (await httpSvc.PostJson<KlimakioApofasiDto>(url, klimakioApofasiDto, () => _toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή"), toasterShowError)).Model;
        }

        public async Task<KlimakioApofasiDto> UpdateKlimakioApofasi(KlimakioApofasiDto klimakioApofasiDto)
        {
            var url = $"{baseUrl}/KlimakioApofasi/Update";
            // Updates of klimakio decisions go out as PUT, while the calculation-level updates
            // further down use POST.
            return (await httpSvc.PutJson<KlimakioApofasiDto>(url, klimakioApofasiDto, () => _toaster.Success("Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή"), toasterShowError)).Model;
        }

        public async Task DeleteKlimakioApofasi(int klimakioApofasiId)
        {
            var url = $"{baseUrl}/KlimakioApofasi/Delete/{klimakioApofasiId}";
            // Nothing is returned. The caller learns the outcome only through the toast callbacks.
            await httpSvc.Delete(url, () => _toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή"), toasterShowError);
        }

        public async Task<List<KlimakioApofasiDto>> GetKlimakiaApofaseisByErgazomenosId(int ergazomenosId)
        {
            var url = $"{baseUrl}/GetKlimakiaApofaseisByErgazomenosId/{ergazomenosId}";
            return (await httpSvc.GetJson<List<KlimakioApofasiDto>>(url, null, toasterShowError)).Model;
        }

        public async Task<List<KlimakioDto>> GetKlimakiaByPinakasKlimakionId(int pinakasKlimakionId)
        {
            var url = $"{baseUrl}/GetKlimakiaByPinakasKlimakionId/{pinakasKlimakionId}";
            return (await httpSvc.GetJson<List<KlimakioDto>>(url, null, toasterShowError)).Model;
        }

        public async Task<List<KlimakioDto>> GetAllUsedKlimakia()
        {
            var url = $"{baseUrl}/Klimakio/GetAllUsed";
            // The path segment GetAllUsed appears here and in GetAllUsedVathmous, both under the
            // base prefix with different resource segments.
            return (await httpSvc.GetJson<List<KlimakioDto>>(url, null, toasterShowError)).Model;
        }

        public async Task<List<PinakasKlimakionDto>> GetAllPinakesKlimakion()
        {
            var url = $"{baseUrl}/PinakasKlimakion/GetAll";
            return (await httpSvc.GetJson<List<PinakasKlimakionDto>>(url, null, toasterShowError)).Model;
        }

        public async Task<List<VathmosDto>> GetAllUsedVathmous()
        {
            var url = $"{baseUrl}/Vathmos/GetAllUsed";
            return (await httpSvc.GetJson<List<VathmosDto>>(url, null, toasterShowError)).Model;
        }

        public async Task<VathmosApofasiDto> CreateVathmosApofasi(VathmosApofasiDto vathmosApofasiDto)
        {
            var url = $"{baseUrl}/VathmosApofasi/Create";
            return (await httpSvc.PostJson<VathmosApofasiDto>(url, vathmosApofasiDto, () => _toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή"), toasterShowError)).Model;
        }

        public async Task<VathmosApofasiDto> UpdateVathmosApofasi(VathmosApofasiDto vathmosApofasiDto)
        {
            var url = $"{baseUrl}/VathmosApofasi/Update";
            // Mirrors UpdateKlimakioApofasi for grade decisions: PUT, same success lambda, updated
            // DTO returned.
            return (await httpSvc.PutJson<VathmosApofasiDto>(url, vathmosApofasiDto, () => _toaster.Success("Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή"), toasterShowError)).Model;
        }

        public async Task DeleteVathmosApofasi(int vathmosApofasiId)
        {
            var url = $"{baseUrl}/VathmosApofasi/Delete/{vathmosApofasiId}";
            await httpSvc.Delete(url, () => _toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή"), toasterShowError);
        }

        public async Task<Subset<YpologismosProsopikouListDto>> GetSubsetYpologismosProsopikou(SubsetRequest subsetRequest)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/GetSubset";
            // The paged subset request goes in a POST body. The result wraps
            // YpologismosProsopikouListDto items in a Subset.
            return (await httpSvc.PostJson<Subset<YpologismosProsopikouListDto>>(url, subsetRequest, null, toasterShowError)).Model;
        }

        public async Task<MethodResult> ExecuteDailyYpologismo()
        {
            var url = $"{baseUrl}/YpologismosProsopikou/ExecuteDailyYpologismo";
            // The only method that returns the whole MethodResult from httpSvc.Get instead of
            // unwrapping a Model. Callers can inspect the outcome directly.
            return await httpSvc.Get(url, () => _toaster.Success("Η επανεκτέλεση του Ημερήσιου Υπολογισμού πραγματοποιήθηκε", "Επιτυχία"), toasterShowError);
        }


        public async Task<Subset<YpologismosProsopikouErgazomenosListDto>> GetSubsetYpologismosProsopikouErgazomenos(SubsetRequest subsetRequest)
        {
            var url = $"{baseUrl}/YpologismosProsopikouErgazomenos/GetSubset";
            return (await httpSvc.PostJson<Subset<YpologismosProsopikouErgazomenosListDto>>(url, subsetRequest, null, toasterShowError)).Model;
        }

        public async Task DownloadYpologismosProsopikouErgazomenosExcel(SubsetRequest subsetRequest)
        {
            var url = $"{baseUrl}/YpologismosProsopikouErgazomenos/DownloadYpologismosProsopikouErgazomenosExcel";
            // The same SubsetRequest shape used for the grid is posted here. The result of
            // DownloadFile is awaited but not returned, so the file handling is left entirely to
            // httpSvc.
            await httpSvc.DownloadFile(url, subsetRequest, null, toasterShowError);
        }

        public async Task<YpologismosProsopikouDetailDto> GetYpologismosProsopikouById(int ypologismosProsopikouId)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/GetById/{ypologismosProsopikouId}";
            return (await httpSvc.GetJson<YpologismosProsopikouDetailDto>(url, null, toasterShowError)).Model;
        }

        public async Task<List<ErgazomenosEggrafoListDto>> GetProsopikoErgazomenoEggrafoYpologismou(int ypologismosProsopikouId)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/GetProsopikoErgazomenoEggrafoYpologismou/{ypologismosProsopikouId}";
            return (await httpSvc.GetJson<List<ErgazomenosEggrafoListDto>>(url, null, toasterShowError)).Model;
        }

        public async Task<YpologismosProgressDto> GetYpologismosProgress(int ypologismosProsopikouId)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/GetYpologismosProgress/{ypologismosProsopikouId}";
            // Returns a progress snapshot for one calculation. Each call is a fresh GET, so the
            // caller decides how often to poll.
            return (await httpSvc.GetJson<YpologismosProgressDto>(url, null, toasterShowError)).Model;
        }

        public async Task<YpologismosProsopikouDetailDto> CreateYpologismosProsopikou(YpologismosProsopikouDetailDto dto)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/Create";
            // Create and Update both use POST and return the server's version of the detail DTO.
            // That lets the caller replace its local copy with fields the server filled in.
            return (await httpSvc.PostJson<YpologismosProsopikouDetailDto>(url, dto, () => _toaster.Success("Η Δημιουργία του Υπολογισμού εκτελέστηκε με επιτυχία"), toasterShowError)).Model;
        }

        public async Task<YpologismosProsopikouDetailDto> UpdateYpologismosProsopikou(YpologismosProsopikouDetailDto dto)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/Update";
            return (await httpSvc.PostJson<YpologismosProsopikouDetailDto>(url, dto, () => _toaster.Success("Η Αποθήκευση του Υπολογισμού εκτελέστηκε με επιτυχία"), toasterShowError)).Model;
        }

        public async Task<YpologismosProsopikouDetailDto> UpdateYpologismosProsopikouReportsTexts(YpologismosProsopikouDetailDto dto)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/UpdateReportsTexts";
            // Posts the same detail DTO type as UpdateYpologismosProsopikou but to
            // UpdateReportsTexts, with its own success message for the texts.
            return (await httpSvc.PostJson<YpologismosProsopikouDetailDto>(url, dto, () => _toaster.Success("Η Αποθήκευση των Κειμένων εκτελέστηκε με επιτυχία"), toasterShowError)).Model;
        }

        public async Task<YpologismosProsopikouDetailDto> AnairesiErgazomenonYpologismou(int ypologismosId)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/AnairesiErgazomenonYpologismou/{ypologismosId}";
            // A GET whose success lambda reports an undo of the calculation's employees. The
            // refreshed detail DTO is returned.
            return (await httpSvc.GetJson<YpologismosProsopikouDetailDto>(url, () => _toaster.Success("Η Αναίρεση Εργαζομένων εκτελέστηκε με επιτυχία"), toasterShowError)).Model;
        }

        public async Task DeleteYpologismosProsopikou(int ypologismosProsopikouId)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/Delete/{ypologismosProsopikouId}";
            await httpSvc.Delete(url, () => _toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή"), toasterShowError);
        }

        public async Task<List<ApofasiYpologismouDto>> GetApofaseisYpologismou(int ypologismosId)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/GetApofaseisYpologismou/{ypologismosId}";
            return (await httpSvc.GetJson<List<ApofasiYpologismouDto>>(url, null, toasterShowError)).Model;
        }

        public async Task DeleteYpologismoProsopikouErgazomenos(int id)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/DeleteErgazomenosYpologismou/{id}";
            // This delete targets a single employee row of a calculation, so its id is that row's
            // id and not the calculation id.
            await httpSvc.Delete(url, () => _toaster.Success("Η διαγραφή ολοκληρώθηκε με επιτυχία", "Αποθήκευση"), toasterShowError);
        }

        public async Task<Subset<KlimakioApofasiDto>> GetApofaseisKlimakionSubset(SubsetRequest subsetRequest)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/GetApofaseisKlimakionSubset";
            return (await httpSvc.PostJson<Subset<KlimakioApofasiDto>>(url, subsetRequest, null, toasterShowError)).Model;
        }

        public async Task<Subset<VathmosApofasiDto>> GetApofaseisVathmonSubset(SubsetRequest subsetRequest)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/GetApofaseisVathmonSubset";
            return (await httpSvc.PostJson<Subset<VathmosApofasiDto>>(url, subsetRequest, null, toasterShowError)).Model;
        }

        public async Task<List<string>> GetDistinctApofaseisVathmouYpologismouPairs(int ypologismosId)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/GetDistinctApofaseisVathmouYpologismouPairs/{ypologismosId}";
            // The server returns the distinct pairs already formatted as strings. The client does
            // no formatting for them.
            return (await httpSvc.GetJson<List<string>>(url, null, toasterShowError)).Model;
        }

        public async Task<List<string>> GetDistinctApofaseisKlimakiouYpologismouPairs(int ypologismosId)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/GetDistinctApofaseisKlimakiouYpologismouPairs/{ypologismosId}";
            // Same as the vathmos variant above, but for klimakio decisions of the given
            // calculation.
            return (await httpSvc.GetJson<List<string>>(url, null, toasterShowError)).Model;
        }

        public async Task<int> UploadEggrafoApofasisYpologismou(CreateApofasiYpologismouDto dto, TaldevelStreamContent streamContent)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/UploadEggrafoApofasisYpologismou";
            // PostFiles takes a list, so the single stream is wrapped in a new one-element list.
            // No success toast is passed, and the int model is returned to the caller.
            var model = await httpSvc.PostFiles<int>(url, dto, new List<TaldevelStreamContent>() { streamContent }, null, toasterShowError);
            return model.Model;
        }

        public async Task<KlimakioApofasiDto> AftomatiProtokollisiKlimakiouApofasis(KlimakioApofasiDto klimakioApofasiDto)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/AftomatiProtokollisiKlimakiouApofasis";
            // Sends the decision and returns it as the server sends it back, so any protocol data
            // the server adds arrives in the returned DTO.
            return (await httpSvc.PostJson<KlimakioApofasiDto>(url, klimakioApofasiDto, () => _toaster.Success("Η Αυτόματη Πρωτοκόλληση Ολοκληρώθηκε", "Επιτυχία"), toasterShowError)).Model;
        }

        public async Task<VathmosApofasiDto> AftomatiProtokollisiVathmouApofasis(VathmosApofasiDto vathmosApofasiDto)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/AftomatiProtokollisiVathmouApofasis";
            return (await httpSvc.PostJson<VathmosApofasiDto>(url, vathmosApofasiDto, () => _toaster.Success("Η Αυτόματη Πρωτοκόλληση Ολοκληρώθηκε", "Επιτυχία"), toasterShowError)).Model;
        }

        public async Task<List<GroupedErgazomenosKlimakioApofaseisDto>> GetApofaseisProsDiorthosi()
        {
            var url = $"{baseUrl}/YpologismosProsopikou/GetApofaseisProsDiorthosi";
            return (await httpSvc.GetJson<List<GroupedErgazomenosKlimakioApofaseisDto>>(url, null, toasterShowError)).Model;
        }

        public async Task<bool> DiorthosiApofaseon(DiorthosiApofaseonRequestDto request)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/DiorthosiApofaseon";
            // Returns the bool Model from the server. The success lambda is passed separately, so
            // the toast and the returned value come from different paths inside httpSvc.
            return (await httpSvc.PostJson<bool>(url, request, () => _toaster.Success("Η Διόρθωση των Αποφάσεων Ολοκληρώθηκε", "Επιτυχία"), toasterShowError)).Model;
        }

        public async Task SaveOverridesReportsVathmonErgazomenou(YpologismosProsopikouErgazomenosDto ypologismosProsopikouErgazomenosDto)
        {
            var url = $"{baseUrl}/YpologismosProsopikou/SaveOverridesReportsVathmonErgazomenou";
            // The DTO in the reply is awaited but discarded, so callers keep their own copy after
            // saving the overrides.
            await httpSvc.PostJson<YpologismosProsopikouErgazomenosDto>(url, ypologismosProsopikouErgazomenosDto, () => _toaster.Success("Η Αποθήκευση εκτελέστηκε με επιτυχία"), toasterShowError);
        }
    }
}
