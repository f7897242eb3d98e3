/*
 * Client-side service that calls a server employee API over JSON. Most methods build a URL from
 * baseUrl or from a fixed ErgazomenosCustomPolicies path, call httpSvc with toasterShowError as
 * the failure callback, and return the response's Model. Create, update and the card refresh pass
 * a success callback that shows a toast. The only state this class adds is a private dictionary
 * that caches the GetErgazomenousXorisTopothetisi results for the life of the instance.
 */
#pragma warning disable CA1416
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.Core.Models;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class ErgazomenosProsopikoHttpService : ErgazomenosHttpService<ErgazomenosProsopikoDto>
    {
        /// <summary>
        /// Cache for GetErgazomenousXorisTopothetisi, keyed by the same string the method sends in
        /// the URL. Nothing in this class removes entries, so a cached list is reused until the
        /// service instance is discarded.
        /// </summary>
        private Dictionary<string, List<ErgazomenosProsopikoListDto>> ergazomenoiXorisTopothetisi = new Dictionary<string, List<ErgazomenosProsopikoListDto>>();        
        public ErgazomenosProsopikoHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider)
        {
            // Assigned after the base constructor runs; every endpoint built from baseUrl depends
            // on it, but the two CustomPolicies calls and the uncached-list call use their own
            // literal paths.
            baseUrl = "/api/ErgazomenosProsopiko";
        }

        public async Task<Subset<ErgazomenosProsopikoListDto>> GetListSubset(SubsetRequest subsetRequest) => await GetSubset<ErgazomenosProsopikoListDto>(subsetRequest, "GetListSubset");

        public async Task<Subset<ErgazomenosProsopikoListDto>> GetListSubsetSnapshot(SubsetRequest subsetRequest)
        {
            // No success callback is passed, so a successful fetch shows no toast; only failures
            // are reported, through toasterShowError.
            var result = await httpSvc.PostJson<Subset<ErgazomenosProsopikoListDto>>($"{baseUrl}/GetListSubsetSnapshot", subsetRequest, null, toasterShowError);
            return result.Model;
        }

        private void ShowCreateSuccess()
        {
            toaster.Success("Η δημιουργία του Εργαζομένου ολοκληρώθηκε με επιτυχία", "Δημιουργία");
        }

        public async Task<List<ErgazomenosProsopikoListDto>> GetErgazomenoiProspikouByIds(int[] ergazomenoiIds)
        {
            var url = $"{baseUrl}/GetErgazomenoiByIds";
            var result = await httpSvc.PostJson<List<ErgazomenosProsopikoListDto>>(url, ergazomenoiIds, null, toasterShowError);
            return result.Model;
        }

        public async Task<ErgazomenosDetailDto> GetDetailById(int id) => await GetById<ErgazomenosDetailDto>("Detail", id);

        public async Task<ErgazomenosDetailDto> CreateErgazomenoProsopikouDetail(ErgazomenosDetailDto dto)
        {
            var url = $"{baseUrl}/CreateDetail";
            // The null-forgiving operator only silences the compiler warning; a null dto is still
            // sent as-is. ShowCreateSuccess runs through the callback only when the post succeeds.
            var res = await httpSvc.PostJson<ErgazomenosDetailDto>(url, dto!, () => ShowCreateSuccess(), toasterShowError);
            return res.Model;
        }

        private void ShowUpdateSuccess()
        {
            toaster.Success("Η ενημέρωση του Εργαζομένου ολοκληρώθηκε με επιτυχία", "Ενημέρωση");
        }

        public async Task<ErgazomenosDetailDto> UpdateErgazomenoProsopikouDetail(ErgazomenosDetailDto dto)
        {
            var url = $"{baseUrl}/UpdateDetail";
            // Mirrors the create call but targets UpdateDetail and shows the update toast instead.
            var res = await httpSvc.PostJson<ErgazomenosDetailDto>(url, dto!, () => ShowUpdateSuccess(), toasterShowError);
            return res.Model;
        }

        public async Task DownloadErgazomenoiProsopikouExcel(SubsetRequest subsetRequest)
        {
            var url = $"{baseUrl}/DownloadErgazomenoiProsopikouExcel";
            // Posts the subset filter and lets httpSvc handle the returned file; nothing is
            // returned to the caller.
            await httpSvc.DownloadFile(url, subsetRequest, null, toasterShowError);
        }

        public async Task<List<ErgazomenosProsopikoListDto>> GetErgazomenousXorisTopothetisi(DateTime imerominia, bool getEnergous)
        {
            // Appending a bool to a string uses its ToString, so the key ends in "True" or
            // "False". For the same date, the active and inactive requests therefore get separate
            // cache entries and separate server calls.
            string xorisTopothetisiUniqueDict = DateToUrl(imerominia) + getEnergous;
            if (ergazomenoiXorisTopothetisi.TryGetValue(xorisTopothetisiUniqueDict, out List<ErgazomenosProsopikoListDto> ergazomenoiFromDict))
                return ergazomenoiFromDict;

            // The key doubles as the final URL segment, so the server receives the date and flag
            // in the same form the cache stores them.
            string url = $"api/ErgazomenosProsopiko/ErgazomenoiXorisTopothetisiCached/{xorisTopothetisiUniqueDict}";
            var newergazomenoixoristop = await httpSvc.GetJson<List<ErgazomenosProsopikoListDto>>(url, null, toasterShowError);
            // If two overlapping calls for the same key both miss the cache, the last to finish
            // wins. A failed request whose Model is null is not stored, so later calls retry.
            if (newergazomenoixoristop.Model != null)
                ergazomenoiXorisTopothetisi[xorisTopothetisiUniqueDict] = newergazomenoixoristop.Model;
            return newergazomenoixoristop.Model;
        }

        public async Task<ErgazomenosProsopikoDto> GetErgazomenosByAfm(string afm)
        {
            var url = $"{baseUrl}/GetErgazomenosByAfm/{afm}";
            // The response is read as ErgazomenosDetailDto and returned as
            // ErgazomenosProsopikoDto, which compiles only because the detail type converts to the
            // declared return type.
            var result = await httpSvc.GetJson<ErgazomenosDetailDto>(url, null, toasterShowError);
            return result.Model;
        }

        public async Task<PliroforiesErgazomenouProsEnimerosi> EnimerosiErgazomenouApoErgani(int ergazomenosId)
        {
            var url = $"{baseUrl}/EnimerosiErgazomenouApoErgani/{ergazomenosId}";
            var result = await httpSvc.GetJson<PliroforiesErgazomenouProsEnimerosi>(url, null, toasterShowError);
            return result.Model;
        }

        public async Task<PliroforiesErgazomenouProsEnimerosi> EnimerosiApoGovHub(int ergazomenosId)
        {
            var url = $"{baseUrl}/EnimerosiApoGovHub/{ergazomenosId}";
            var result = await httpSvc.GetJson<PliroforiesErgazomenouProsEnimerosi>(url, null, toasterShowError);
            return result.Model;
        }

        public async Task<bool> EnimerosiKartelasErgazomenouApoPigi(PliroforiesErgazomenouProsEnimerosi model)
        {
            // succ is captured by the success lambda and is set to true only inside it. The method
            // therefore returns true only when PostJson has invoked that callback before its task
            // completes.
            bool succ = false;
            var url = $"{baseUrl}/EnimerosiKartelasErgazomenouApoPigi";
            await httpSvc.PostJson(url, model, () => { toaster.Success("Η ενημέρωση της καρτέλας ολοκληρώθηκε με επιτυχία", "Ενημέρωση"); succ = true; }, toasterShowError);
            return succ;
        }

        public async Task<ErgazomenosSnapshotDto> GetErgazomenosProsopikoSnapshot(ErgazomenosWithDateRequest req)
        {
            // Goes to the ErgazomenosCustomPolicies controller, not baseUrl, so changing baseUrl
            // does not move this endpoint.
            var url = "/api/ErgazomenosCustomPolicies/GetErgazomenosProsopikoSnapshot";
            var result = await httpSvc.PostJson<ErgazomenosSnapshotDto>(url, req, null, toasterShowError);
            return result.Model;
        }

        public async Task<List<MonadaBaseDto>> GetMonadesProistamenouGiaProvoliApousion(ErgazomenosWithDateRequest req)
        {
            var url = "/api/ErgazomenosCustomPolicies/GetMonadesProistamenouGiaProvoliApousion";
            // Like the snapshot call, this sends the employee-and-date request to the
            // custom-policies route and returns the list of units unchanged.
            var result = await httpSvc.PostJson<List<MonadaBaseDto>>(url, req, null, toasterShowError);
            return result.Model;
        }
    }
}

#pragma warning restore CA1416
