/*
 * Turns calls for time cards, terminals, terminal entries, work tiles and overtime limits into
 * HTTP requests under one "/api/Orometrisi" path, sent through the injected CrudHttpClient. Each
 * method builds a URL from the base path, a resource segment and sometimes an id. It sends GET,
 * POST, PUT or DELETE and, where something is returned, hands back the result's Model. Create,
 * update and delete calls pass a callback that shows a success toast. Most calls send failures to
 * one shared handler built in the constructor, which shows a JSON array of messages as separate
 * toasts. The two sync calls instead use an inline handler and return the MethodResult as it
 * comes.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using Newtonsoft.Json;
using AnthropinoDynamiko = FenraRo.AnthropinoDynamiko.ProsopikoApp;
using BioEndeixis_Pro_Shared = FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using BioEndeixis_Pro_Abs = FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using Sotsera.Blazor.Toaster;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.Core.Models;
using SubsetRequest = FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
	public class OrometrisiHttpService
	{
		private string baseUrl;
		private CrudHttpClient _http;
		private IToaster _toaster;
        /// <summary>
        /// Shared failure callback given as onError to most requests; it gets the URL and the error
        /// text but only uses the text.
        /// </summary>
        private System.Action<string, string> toasterShowError;

        public OrometrisiHttpService(CrudHttpClient http, IToaster toaster)
		{
			this.baseUrl = "/api/Orometrisi";
			_http = http;
			this._toaster = toaster;
            // Example: an error text of '["Wrong date","Missing card"]' passes the "[" test, is
            // trimmed to ["Wrong date","Missing card"] and shows two toasts. A text like "Not
            // found" shows one toast. An empty array "[]" deserialises to an empty list and shows
            // no toast at all.
            toasterShowError = (string url, string errorMsg) => {
                // Single quotes are stripped only for this test, so a body like '["a"]' still
                // counts as an array. Only the outer single quotes are trimmed from the text that
                // gets deserialised below.
                if (errorMsg.Replace("'", "").StartsWith("[")) {
                    // A body that starts with "[" but is not a valid JSON string array is shown
                    // as one toast with its raw text.
                    List<string> errMsgList;
                    try {
                        // Trim('\'') removes every leading and trailing single quote, so quote
                        // marks inside the array's strings are kept.
                        errMsgList = JsonConvert.DeserializeObject<List<string>>(errorMsg.Trim('\''));
                    } catch (JsonException) {
                        toaster.Error(errorMsg, "Σφάλμα");
                        return;
                    }
                    foreach(string err in errMsgList){
                        toaster.Error(err, "Σφάλμα");
                    }
                }else{
                    toaster.Error(errorMsg, "Σφάλμα");
                }
                return;
            };
        }

		public async Task<BioEndeixis_Pro_Shared.ErgazomenosKartaOrometrisisDto> GetKartaOrometrisisById(int kartaOrometrisisId)
		{
			string url = $"{this.baseUrl}/KartaOrometrisis/GetById/{kartaOrometrisisId}";
			// Reads pass only onError, so a successful fetch shows no toast.
			var result = await _http.GetJson<BioEndeixis_Pro_Shared.ErgazomenosKartaOrometrisisDto>(url, onError: toasterShowError);
			return result.Model;
		}

		public async Task<Subset<BioEndeixis_Pro_Shared.ErgazomenosKartaOrometrisisDto>> GetKartaOrometrisisSubset(SubsetRequest subsetRequest)
		{
			string url = this.baseUrl + "/KartaOrometrisis/GetFullSubset";
			// Subset queries use POST because the paging and filter request travels in the body,
			// not the URL.
			var result = await _http.PostJson<Subset<BioEndeixis_Pro_Shared.ErgazomenosKartaOrometrisisDto>>(url, subsetRequest, onError: toasterShowError);
			return result.Model;
		}

		public async Task<int> CreateKartaOrometrisis(BioEndeixis_Pro_Shared.ErgazomenosKartaOrometrisisDto dto)
		{
			string url = this.baseUrl + "/KartaOrometrisis/Create";
			// The success lambda runs only through CrudHttpClient's success path. The method
			// returns whatever int the server sends as the model.
			var result = await _http.PostJson<int>(url, dto, () => {
				_toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
			}, toasterShowError);
			return result.Model;
		}

		public async Task<BioEndeixis_Pro_Shared.ErgazomenosKartaOrometrisisDto> UpdateKartaOrometrisis(BioEndeixis_Pro_Shared.ErgazomenosKartaOrometrisisDto dto)
		{
			string url = this.baseUrl + "/KartaOrometrisis/Update";
			// The server's copy of the updated DTO is returned, not the dto passed in, so callers
			// should use the returned object.
			var result = await _http.PutJson<BioEndeixis_Pro_Shared.ErgazomenosKartaOrometrisisDto>(url, dto, () => {
				_toaster.Success("Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
			}, toasterShowError);
			return result.Model;
		}

		public async Task DeleteKartaOrometrisis(int kartaOrometrisisId)
		{
			// The id is put straight into the path, so a delete needs no request body.
			string url = $"{this.baseUrl}/KartaOrometrisis/Delete/{kartaOrometrisisId}";
			await _http.Delete(url, () =>
			{
				_toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή");
			}, toasterShowError);
		}

        public async Task<Subset<BioEndeixis_Pro_Shared.TermatikoOrometrisisDto>> GetTermatikaSubset(SubsetRequest subsetRequest)
        {
            // Unlike the time card and tile queries, this calls GetListSubset, not GetFullSubset.
            string url = this.baseUrl + "/Termatika/GetListSubset";
            var result = await _http.PostJson<Subset<BioEndeixis_Pro_Shared.TermatikoOrometrisisDto>>(url, subsetRequest, onError: toasterShowError);
            return result.Model;
        }

        public async Task<int> CreateTermatikoOrometrisis(BioEndeixis_Pro_Shared.TermatikoOrometrisisDto dto)
        {
            string url = this.baseUrl + "/Termatika/Create";
            var result = await _http.PostJson<int>(url, dto, () => {
                _toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
            }, toasterShowError);
            return result.Model;
        }

        public async Task<BioEndeixis_Pro_Shared.TermatikoOrometrisisDto> UpdateTermatikoOrometrisis(BioEndeixis_Pro_Shared.TermatikoOrometrisisDto dto)
        {
            string url = this.baseUrl + "/Termatika/Update";
            var result = await _http.PutJson<BioEndeixis_Pro_Shared.TermatikoOrometrisisDto>(url, dto, () => {
                _toaster.Success("Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
            }, toasterShowError);
            return result.Model;
        }

        /// <summary>
        /// The value of kartaOrometrisisId goes into the Termatika delete path, so it must be a
        /// terminal id despite its name.
        /// </summary>
        public async Task DeleteTermatikoOrometrisis(int kartaOrometrisisId)
        {
            string url = $"{this.baseUrl}/Termatika/Delete/{kartaOrometrisisId}";
            await _http.Delete(url, () =>
            {
                _toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή");
            }, toasterShowError);
        }

        public async Task<Subset<BioEndeixis_Pro_Shared.TermatikoEggrafiListDto>> GetEggrafesTermatikonSubset(SubsetRequest subsetRequest)
        {
            // Returns terminal entries as list DTOs, the same type that
            // GetChtypimataErgazomenouImeras and CreateWebChtypima return.
            string url = this.baseUrl + "/TermatikoEggrafi/GetFullSubset";
            var result = await _http.PostJson<Subset<BioEndeixis_Pro_Shared.TermatikoEggrafiListDto>>(url, subsetRequest, onError: toasterShowError);
            return result.Model;
        }

        public async Task<MethodResult> AnaktisiEggrafonTermatikon()
        {
            string url = this.baseUrl + "/TermatikoEggrafi/AnaktisiEggrafonTermatikon";
            // Unlike the other calls, this returns the whole MethodResult and uses its own error
            // lambda. That lambda shows the message as a single toast without splitting JSON
            // arrays, and turns a null message into an empty string.
            return await _http.Get(url,
                () => { _toaster.Success("Η Ανάκτηση Εγγραφών Τερματικών ολοκληρώθηκε με επιτυχία", "Επιτυχία"); },
                (string url, string message) => { _toaster.Error(message ?? "", "Σφάλμα"); }
                );
        }

        public async Task<MethodResult> SygxronismosKartonErgazomenon()
        {
            string url = this.baseUrl + "/TermatikoEggrafi/SygxronismosKartonErgazomenon";
            // Same pattern as AnaktisiEggrafonTermatikon: a GET with no body and no model, so
            // callers check the returned MethodResult.
            return await _http.Get(url,
                ()=> { _toaster.Success("Ο Συγχρονισμός ολοκληρώθηκε με επιτυχία", "Επιτυχία"); },
                (string url, string message) => { _toaster.Error(message ?? "", "Σφάλμα"); }
                );
        }

        /// <summary>
        /// Returns a plain List rather than a Subset, so the server sends back all matching entries
        /// for the request with no paging wrapper.
        /// </summary>
        public async Task<List<BioEndeixis_Pro_Shared.TermatikoEggrafiListDto>> GetChtypimataErgazomenouImeras(BioEndeixis_Pro_Abs.ChtypimataErgazomenouImerasRequest req)
        {
            string url = this.baseUrl + "/TermatikoEggrafi/GetChtypimataErgazomenouImeras";
            var result = await _http.PostJson<List<BioEndeixis_Pro_Shared.TermatikoEggrafiListDto>>(url, req, onError: toasterShowError);
            return result.Model;
        }

        public async Task<Subset<BioEndeixis_Pro_Shared.TileErgasiaDto>> GetTileErgasiaSubset(SubsetRequest subsetRequest)
        {
            string url = this.baseUrl + "/TileErgasia/GetFullSubset";
            var result = await _http.PostJson<Subset<BioEndeixis_Pro_Shared.TileErgasiaDto>>(url, subsetRequest, onError: toasterShowError);
            return result.Model;
        }

        /// <summary>
        /// The parameter is a CreateWebChtypimaRequest despite its name. No success callback is
        /// passed, so only failures show a toast, and the caller gets the created entry as a list
        /// DTO.
        /// </summary>
        public async Task<BioEndeixis_Pro_Shared.TermatikoEggrafiListDto> CreateWebChtypima(BioEndeixis_Pro_Abs.CreateWebChtypimaRequest subsetRequest)
        {
            string url = this.baseUrl + "/TileErgasia/CreateWebChtypima";
            var result = await _http.PostJson<BioEndeixis_Pro_Shared.TermatikoEggrafiListDto>(url, subsetRequest, onError: toasterShowError);
            return result.Model;
        }

        /// <summary>
        /// Unlike CreateKartaOrometrisis and CreateTermatikoOrometrisis, which return an int, this
        /// returns the full created DTO.
        /// </summary>
        public async Task<BioEndeixis_Pro_Shared.TileErgasiaDto> CreateTileErgasia(BioEndeixis_Pro_Shared.TileErgasiaDto dto)
        {
            string url = this.baseUrl + "/TileErgasia/Create";
            var result = await _http.PostJson<BioEndeixis_Pro_Shared.TileErgasiaDto>(url, dto, () => {
                _toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Δημιουργία");
            }, toasterShowError);
            return result.Model;
        }

		public async Task<BioEndeixis_Pro_Shared.TileErgasiaDto> UpdateTileErgasia(BioEndeixis_Pro_Shared.TileErgasiaDto dto)
		{
			string url = this.baseUrl + "/TileErgasia/Update";
			var result = await _http.PutJson<BioEndeixis_Pro_Shared.TileErgasiaDto>(url, dto, () => {
				_toaster.Success("Η ενημέρωση της εγγραφής ολοκληρώθηκε με επιτυχία", "Ενημέρωση");
			}, toasterShowError);
			return result.Model;
		}

		public async Task DeleteTileErgasia(int id)
		{
			string url = $"{this.baseUrl}/TileErgasia/Delete/{id}";
			await _http.Delete(url, () =>
			{
				_toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Διαγραφή");
			}, toasterShowError);
		}

        /// <summary>
        /// Overtime limits have two kinds of listing: this one per record, and
        /// GetSubsetOriaYperoriasAnaEidos per kind, which goes to GetFullSubsetAnaEidos.
        /// </summary>
        public async Task<Subset<BioEndeixis_Pro_Shared.ErgazomenosOrioYperoriasDto>> GetSubsetOriaYperorias(SubsetRequest subsetRequest)
		{
			string url = this.baseUrl + "/OriaYperorias/GetFullSubset";
			var result = await _http.PostJson<Subset<BioEndeixis_Pro_Shared.ErgazomenosOrioYperoriasDto>>(url, subsetRequest, onError: toasterShowError);
			return result.Model;
		}

		public async Task<BioEndeixis_Pro_Shared.ErgazomenosOrioYperoriasDto> GetOrioYperoriasById(int orioYperoriasId)
		{
			string url = $"{this.baseUrl}/OriaYperorias/GetById/{orioYperoriasId}";
			// Same shape as GetKartaOrometrisisById: a GET by id in the path, with no success
			// toast.
			var result = await _http.GetJson<BioEndeixis_Pro_Shared.ErgazomenosOrioYperoriasDto>(url, onError: toasterShowError);
			return result.Model;
		}

		public async Task<BioEndeixis_Pro_Shared.ErgazomenosOrioYperoriasDto> CreateOrioYperorias(BioEndeixis_Pro_Shared.ErgazomenosOrioYperoriasDto model)
		{
			string url = this.baseUrl + "/OriaYperorias/Create";
			// Returns the DTO as sent back by the server rather than an id.
			var result = await _http.PostJson<BioEndeixis_Pro_Shared.ErgazomenosOrioYperoriasDto>(url, model, () => {
				_toaster.Success("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
			}, toasterShowError);
			return result.Model;
		}

		public async Task<BioEndeixis_Pro_Shared.ErgazomenosOrioYperoriasDto> UpdateOrioYperorias(BioEndeixis_Pro_Shared.ErgazomenosOrioYperoriasDto model)
		{
			string url = this.baseUrl + "/OriaYperorias/Update";
			var result = await _http.PutJson<BioEndeixis_Pro_Shared.ErgazomenosOrioYperoriasDto>(url, model, () => {
				_toaster.Success("Η ενημέρωση της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
			}, toasterShowError);
			return result.Model;
		}

		public async Task DeleteOrioYperorias(int ergazomenosOrioYperoriasId)
		{
			string url = $"{this.baseUrl}/OriaYperorias/Delete/{ergazomenosOrioYperoriasId}";
			await _http.Delete(url, () =>
			{
				_toaster.Success("Η διαγραφή της εγγραφής ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
			}, toasterShowError);
		}

		public async Task<Subset<BioEndeixis_Pro_Shared.ErgazomenosOrioYperoriasAnaEidosDto>> GetSubsetOriaYperoriasAnaEidos(SubsetRequest subsetRequest)
		{
			string url = this.baseUrl + "/OriaYperorias/GetFullSubsetAnaEidos";
			var result = await _http.PostJson<Subset<BioEndeixis_Pro_Shared.ErgazomenosOrioYperoriasAnaEidosDto>>(url, subsetRequest, onError: toasterShowError);
			return result.Model;
		}

		/// <summary>
		/// The whole list goes in one PUT, with one success toast for all of it. The returned bool
		/// is the server's model value.
		/// </summary>
		public async Task<bool> UpdateOrioYperoriasAnaEidos(List<BioEndeixis_Pro_Shared.ErgazomenosOrioYperoriasAnaEidosDto> model)
		{
			string url = this.baseUrl + "/OriaYperorias/UpdateOrioYperoriasAnaEidos";
			var result = await _http.PutJson<bool>(url, model, () => {
				_toaster.Success("Η ενημέρωση των εγγραφών ολοκληρώθηκε με επιτυχία", "Επεξεργασία");
			}, toasterShowError);
			return result.Model;
		}
	}
}
