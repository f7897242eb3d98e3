/*
 * Client for the grammatia endpoints: paged lists, filters, series, reasons, loading and saving a
 * grammatio, cancelling one, and building its entries from other records. Every request goes
 * through the inherited CrudHttpClient. All of them except
 * GetAitiologiaByAitiologiaTriplotipouIdAsync pass their own onError, which shows a task-specific
 * toast and replaces the default one. Failed calls return null. The two menu methods build lists
 * locally and make no request.
 */
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.Core.Abstractions.Grammatia;
using FenraRo.Finance.Core.Abstractions.Subset;
using Microsoft.AspNetCore.Components;
using Newtonsoft.Json;
using FenraRo.Finance.FrontEnd.ViewModels;
using Sotsera.Blazor.Toaster;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
    public class GrammateiaHttpService : BaseHttpSeviceWithReports, IHttpListService<GrammatiaListDto>
    {
		/// <summary>
		/// Ends with "/" because every path is appended with no separator; GetById(42) gives
		/// "/api/grammatia/42".
		/// </summary>
		protected override string baseUrl { get; set; } = "/api/grammatia/";
		public GrammateiaHttpService(CrudHttpClient crudHttpClient, IToaster toaster) : base(crudHttpClient, toaster)
		{

		}

		/// <summary>
		/// Posts the paging and sorting request and returns one page of list rows, or null on
		/// failure.
		/// </summary>
		public async Task<Subset<GrammatiaListDto>> PagedAndSorted(SubsetRequest subset)
		{
			string url = baseUrl + "PagedAndSorted";
			return await _crudHttpClient.PostJson<Subset<GrammatiaListDto>>(url, subset, null,
				(string url, string ex) =>
				{
					_toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των δεδομένων: " + ex);
				});
		}

		/// <summary>
		/// Both overloads use the same path: this one sends a GET with no presets, and the other
		/// sends a POST carrying the preset list.
		/// </summary>
		public async Task<ICollection<FilterCriteriaDto>> DynamicFilters()
		{
			string url = baseUrl + "GetDynamicFilters";
			return await _crudHttpClient.GetJson<ICollection<FilterCriteriaDto>>(url,
				null,
				(string url, string ex) =>
				{
					_toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των φίλτρων: " + ex);
				});
		}

		public async Task<ICollection<FilterCriteriaDto>> DynamicFilters(List<string> presetFilters)
		{
			string url = baseUrl + "GetDynamicFilters";
			// The preset filter names are sent as a JSON string array in the POST body.
			return await _crudHttpClient.PostJson<ICollection<FilterCriteriaDto>>(url, presetFilters, null,
				(string url, string ex) =>
				{
					_toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των φίλτρων: " + ex);
				});
		}

		public async Task<ICollection<string>> GetColumnOrderings()
		{
			string url = baseUrl + "GetColumnOrderings";
			// Returns the column names the list can be ordered by; its error toast reuses the
			// filter-loading text.
			return await _crudHttpClient.GetJson<ICollection<string>>(url,
				null,
				(string url, string ex) =>
				{
					_toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των φίλτρων: " + ex);
				});
		}


        /// <summary>
        /// Always returns an empty list, whatever anyItemSelected is.
        /// </summary>
        public List<MenuItem> GetLeitourgiesMenu(bool anyItemSelected)
        {
            return [];
        }

        /// <summary>
        /// Builds a new list of three print entries on each call. Each SectionId is a TiposEggrafou
        /// value cast to int, and anyItemSelected is not read.
        /// </summary>
        public List<MenuItem> GetEktyposeisMenu(bool anyItemSelected)
        {
            List<MenuItem> ektyposeis = new List<MenuItem>()
            {
                new MenuItem()
                {
                    SectionId = (int)TiposEggrafou.Esoda_Grammatio_AnazitisiGrammatiou,
                    Title="Αποτελέσατα αναζήτησης"
                },
                new MenuItem()
                {
                     SectionId = (int)TiposEggrafou.Esoda_Grammatio_EisprakseisPeriodou,
                    Title="Εισπράξεις περιόδου"
                },
                new MenuItem()
                {
                      SectionId = (int)TiposEggrafou.Esoda_GrammatioEispraxhs,
                    Title="Εκτύπωση γραμματίου"
                }
            };
            return ektyposeis;
        }

        public async Task<IList<SeiraGramatiouDto>> GetSeires()
        {
            string url = baseUrl + "Seires";

            // Returns the receipt series, or null after a toast on failure.
            return await _crudHttpClient.GetJson<IList<SeiraGramatiouDto>>(url,
                null,
                (string url, string ex) =>
                {
                    _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των σειρών: " + ex);
                });
        }

        public async Task<IList<AitiologiaGrammatiouDto>> GetAitiologies()
        {
            string url = baseUrl + "Aitiologies";

            // Returns the receipt reasons, or null after a toast on failure.
            return await _crudHttpClient.GetJson<IList<AitiologiaGrammatiouDto>>(url,
                null,
                (string url, string ex) =>
                {
                    _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των αιτιολογίων: " + ex);
                });
        }

        public async Task<GrammatioDto> GetById(long grammatioId)
        {
            // The id alone forms the path after the base url.
            string url = baseUrl + grammatioId;

            return await _crudHttpClient.GetJson<GrammatioDto>(url,
                null,
                (string url, string ex) =>
                {
                    _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση του γραμμματίου: " + ex);
                });
        }

        public async Task<GrammatioDto> AkirosiApli(long grammatioId)
        {
            string url = baseUrl + "Akirosi/" + grammatioId;
           
            // The cancellation is requested with a GET and returns the updated GrammatioDto, or
            // null on failure.
            return await _crudHttpClient.GetJson<GrammatioDto>(url,
                null,
                (string url, string ex) =>
                {
                    _toasterSrv.Error(ex, "Σφάλμα στην ακύρωση του γραμμματίου: " + ex);
                });
        }

        public async Task<GrammatioDto> CreateAkirotiko(long grammatioId)
        {
            string url = baseUrl + "CreateAkirotiko/" + grammatioId;

            // Also a GET; it returns the GrammatioDto the server builds for the cancelling
            // receipt, or null on failure.
            return await _crudHttpClient.GetJson<GrammatioDto>(url,
                null,
                (string url, string ex) =>
                {
                    _toasterSrv.Error(ex, "Σφάλμα στην ακύρωση του γραμμματίου: " + ex);
                });
        }
        public async Task<GrammatioDto> SaveAsync(GrammatioDto grammatio)
        {
            string url = baseUrl + "save";
            // Posts the whole receipt and returns the server's saved copy, or null after a toast
            // on failure.
            return await _crudHttpClient.PostJson<GrammatioDto>(url, grammatio, null,
                (string url, string ex) =>
                {
                    _toasterSrv.Error(ex, "Σφάλμα κατά την αποθήκευση του γραμματίου : " + ex);
                });

        }

        public async Task<List<GrammatioEggrafiDto>> CreateEggrafesFromTriplotipoIdAsync(long tripId)
        {
            string url = baseUrl + $"CreateEggrafesFromTriplotipo/{tripId}";
            // The tripId is put into the path, and the server returns ready-made receipt entries.
            return await _crudHttpClient.GetJson<List<GrammatioEggrafiDto>>(url, null,
                (string url, string ex) =>
                {
                    _toasterSrv.Error(ex, "Σφάλμα κατά την ειαγωγή των εγγραφών του γραμματίου : " + ex);
                });

        }

        public async Task<List<GrammatioEggrafiDto>> GetEggrafesFromXreoseisGiaEispraxiParastatikouAsync(IList<XreoseisGiaEispraxhParastatikouDto> xreoseis)
        {
            string url = baseUrl + "CreateEggrafesFromSelectedXreoseisParastatikou";
            // Posts the selected charges and gets back the receipt entries built from them.
            return await _crudHttpClient.PostJson<List<GrammatioEggrafiDto>>(url, xreoseis, null,
                (string url, string ex) =>
                {
                    _toasterSrv.Error(ex, "Σφάλμα κατά την ειαγωγή των εγγραφών του γραμματίου : " + ex);
                });
        }
        public async Task<AitiologiaGrammatiouDto> GetAitiologiaByAitiologiaTriplotipouIdAsync(int aitiologiaId)
        {
            string url = baseUrl + $"GetAitiologiaByAitiologiaTriplotipouId/{aitiologiaId}";
            // Passes null for both callbacks, so a failure uses CrudHttpClient's default toast,
            // which splits JSON-array messages.
            return await _crudHttpClient.GetJson<AitiologiaGrammatiouDto>(url, null,null);
            
        }
    }
}
