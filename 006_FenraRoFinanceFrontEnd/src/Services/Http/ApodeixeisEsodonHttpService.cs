/*
 * Client-side service for income receipts that maps each screen action to an HTTP call under
 * /api/apodeixeisesodon/. It inherits from the report-capable base, so the same baseUrl also
 * drives the PDF and print-filter requests. Lookups such as series, next number, options and a
 * receipt by id use GET. Searches, creation, saving, cancellation and building receipt lines from
 * selected charges POST a JSON body. Most calls give CrudHttpClient an error callback that shows a
 * Greek toaster message. The two menu builders return fixed item lists, with each item's SectionId
 * set to an enum value cast to int.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.Core.Models;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.FrontEnd.ViewModels;
using Sotsera.Blazor.Toaster;
using SubsetRequest = FenraRo.Finance.Core.Abstractions.Subset.SubsetRequest;
using XreoseisGiaEispraxhParastatikouDto = FenraRo.Finance.Core.Abstractions.XreoseisGiaEispraxhParastatikouDto;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
	public class ApodeixeisEsodonHttpService :
			BaseHttpSeviceWithReports,
			IHttpListService<ApodeixhEsodonListDto>

	{
		/// <summary>
		/// Overrides the base property, so GetAll, GetPdf and GetDynamicPrintFiltersDataSets build
		/// their URLs from this prefix. The trailing slash is needed because the methods here
		/// append action names directly.
		/// </summary>
		protected override string baseUrl { get; set; } = "/api/apodeixeisesodon/";

		public ApodeixeisEsodonHttpService(CrudHttpClient crudHttpClient, IToaster toaster) : base(crudHttpClient, toaster)
		{
		}

		public async Task<Subset<ApodeixhEsodonListDto>> PagedAndSorted(SubsetRequest subset)
		{
			var url = baseUrl + "GetSubset";
			return await _crudHttpClient.PostJson<Subset<ApodeixhEsodonListDto>>(url, subset, null,
				(url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των δεδομένων: {ex}"));
		}

		public async Task<ICollection<FilterCriteriaDto>> DynamicFilters()
		{
			var url = baseUrl + "DynamicFilters";
			return await _crudHttpClient.GetJson<ICollection<FilterCriteriaDto>>(url, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των φίλτρων: {ex}"));
		}

		/// <summary>
		/// Unlike the parameterless overload, this one POSTs the preset filter names as the body to
		/// the same DynamicFilters path.
		/// </summary>
		public async Task<ICollection<FilterCriteriaDto>> DynamicFilters(List<string>? presetFilters)
		{
			var url = baseUrl + "DynamicFilters";
			return await _crudHttpClient.PostJson<ICollection<FilterCriteriaDto>>(url, presetFilters, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των φίλτρων: {ex}"));
		}

		/// <summary>
		/// Διαβάζει τα ανεξόφλητα χρεώσεις για την είσπραξη της παραστατικής
		/// </summary>
		/// <param name="searchPagingDto"></param>
		/// <returns></returns>
		public async Task<Response<List<XreoseisGiaEispraxhParastatikouDto>>> GetCustomFiltersEispraxhParastatikou(SearchPagingDto searchPagingDto)
		{
			var url = baseUrl + "GetCustomFiltersEispraxhParastatikou";
			// The Response wrapper is returned as received, without unwrapping the list of
			// charges.
			var resp = await _crudHttpClient.PostJson<Response<List<XreoseisGiaEispraxhParastatikouDto>>>(url, searchPagingDto,
				onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των δεδομένων: {ex}"));
			return resp;
		}

		/// <summary>
		/// Διαβάζει τα ανεξάφλητα χρεώσεις που θα ενσωματωθούν στην απόδειξη
		/// </summary>
		/// <param name="searchPagingDto"></param>
		/// <returns></returns>
		public async Task<Response<List<XreoseisGiaEispraxhOikothenDto>>> GetEggrafesGiaEispraxhOikothen(SearchPagingDto searchPagingDto)
		{
			// The path has several segments rather than a single action name, giving
			// "/api/apodeixeisesodon/Eggrafes/ForEispraxi/Oikothen".
			var url = baseUrl + "Eggrafes/ForEispraxi/Oikothen";
			var resp = await _crudHttpClient.PostJson<Response<List<XreoseisGiaEispraxhOikothenDto>>>(url, searchPagingDto,
				onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των χρεώσεων: {ex}"));
			return resp;
		}

		/// <summary>
		/// Επιστρέφει τις σειρές απόδειξης έσοδων
		/// </summary>
		/// <returns></returns>
		public async Task<SeiraApodeixhsEsodonListResponse?> GetSeires()
		{
			var url = baseUrl + "GetSeires";
			return await _crudHttpClient.GetJson<SeiraApodeixhsEsodonListResponse>(url, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των σειρών: {ex}"));
		}

		public async Task<Response<long>?> GetSeiraNextAa(int seiraId)
		{
			// The series id sits inside the path, so seiraId 3 requests
			// "/api/apodeixeisesodon/Seira/3/NextAA". The null-forgiving operator only silences
			// the nullable warning and does not change the returned value.
			var url = baseUrl + $"Seira/{seiraId}/NextAA";
			return await _crudHttpClient.GetJson<Response<long>>(url, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση του επόμενου Α/Α: {ex}"))!;
		}

		public async Task<Response<ApodeixeisEsodonOptionsDto>> GetOptions()
		{
			var url = baseUrl + "GetOptions";
			return await _crudHttpClient.GetJson<Response<ApodeixeisEsodonOptionsDto>>(url, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των ρυθμίσεων: {ex}"))!;
		}

		public async Task<ApodeixhEsodonResponse?> CreateFromOikothen(CreateApodeixhEsodonFromOikothenRequest req)
		{
			var url = baseUrl + "CreateApodeixhFromOikothen";
			// Creation from an oikothen record returns the new receipt wrapper. Its error message
			// leaves out the exception text, unlike the loading calls.
			return await _crudHttpClient.PostJson<ApodeixhEsodonResponse>(url, req, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην δημιουργία της απόδειξης"));
		}

		public async Task<FenraRo.Core.Models.Http.Response?> Delete(int id)
		{
			// Deletion uses the DELETE verb on the bare resource path, for example id 12 gives
			// "/api/apodeixeisesodon/12".
			var url = baseUrl + id.ToString();
			return await _crudHttpClient.DeleteJson<FenraRo.Core.Models.Http.Response>(url, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα κατα την διαγραφή  της απόδειξης"))!;
		}

		public async Task<ApodeixhEsodonResponse?> Save(ApodeixhEsodonDto model)
		{
			// Saving POSTs the whole receipt to the base path itself, with no action segment.
			var url = baseUrl;
			return await _crudHttpClient.PostJson<ApodeixhEsodonResponse>(url, model, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην αποθήκευση της απόδειξης"));
		}

		public async Task<ApodeixhEsodonResponse?> GetById(long apodeixhId)
		{
			var url = baseUrl + "GetByID/" + apodeixhId.ToString();
			return await _crudHttpClient.GetJson<ApodeixhEsodonResponse>(url, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση της απόδειξης"))!;
		}

		public async Task<ApodeixhEsodonResponse?> Akyrosi(int id, AkyrosiApodeixiEsodonRequest model)
		{
			// Plain cancellation and cancellation with an offsetting receipt share the "{id}/..."
			// path shape but call different actions, Akyrosi and AkirosiMeAkirotiko, each with its
			// own request type.
			var url = baseUrl + id.ToString() + "/Akyrosi";
			return await _crudHttpClient.PostJson<ApodeixhEsodonResponse>(url, model, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην ακύρωση της απόδειξης"));
		}

		public async Task<ApodeixhEsodonResponse?> CreateAkyrotiki(int id, CreateAkyrotikiApodeixiEsodonRequest model)
		{
			var url = baseUrl + id.ToString() + "/AkirosiMeAkirotiko";
			return await _crudHttpClient.PostJson<ApodeixhEsodonResponse>(url, model, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην ακύρωση της απόδειξης"));
		}

		public async Task<ApodeixhEsodonResponse?> SetHmerominiaApodosis(int id, DateTime hmerominia)
		{
			// Only the date is sent as the JSON body, while the receipt id travels in the path,
			// for example id 4 gives "/api/apodeixeisesodon/4/HmerominiaApodosis".
			var url = baseUrl + id.ToString() + "/HmerominiaApodosis";
			return await _crudHttpClient.PostJson<ApodeixhEsodonResponse>(url, hmerominia, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα κατά την αποθήκευση της απόδειξης"));
		}



		public async Task<List<ApodeixhEsodonEggrafiDto>?> CreateEggrafesFromSelectedXreoseisKatalogou(IList<XreoseisGiaEispraxhKatalogouDto> EpilegmenesXreoseis)
		{
			var url = baseUrl + "CreateEggrafesFromSelectedXreoseisKatalogou";
			// Sends the selected catalogue charges and gets back receipt lines built from them by
			// the server.
			return await _crudHttpClient.PostJson<List<ApodeixhEsodonEggrafiDto>>(url, EpilegmenesXreoseis, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα κατά την ειαγωγή των εγγραφών στην απόδειξη"));
		}

		public async Task<ICollection<string>> GetColumnOrderings()
		{
			return new List<string>();
		}


		/// <summary>
		/// Μενού λειτουργιών της οθόνης
		/// </summary>
		/// <param name="anyItemSelected"></param>
		/// <returns></returns>
		public List<MenuItem> GetLeitourgiesMenu(bool anyItemSelected)
		{
			// All three items are disabled whatever anyItemSelected says, so this menu offers no
			// enabled action.
			var fileOptions = new List<MenuItem>
			{
				new MenuItem{ SectionId = (int)ApodeixeisEsodonLeitourgiesMenuEnum.AnagonisiBarcode, Title = "Ανάγνωση Barcode", IsDisabled = true },
				new MenuItem{ SectionId = (int)ApodeixeisEsodonLeitourgiesMenuEnum.AnagonisiFromFile, Title = "Ανάγνωση από αρχείο", IsDisabled = true },
				new MenuItem{ SectionId = (int)ApodeixeisEsodonLeitourgiesMenuEnum.Resta, Title = "Ρέστα", IsDisabled = true },
			};
			return fileOptions;
		}

		/// <summary>
		/// Μενού εκτυπώσεων της οθόνης
		/// </summary>
		/// <param name="anyItemSelected"></param>
		/// <returns></returns>
		public List<MenuItem> GetEktyposeisMenu(bool anyItemSelected)
		{
			// Only printing the selected receipt depends on anyItemSelected, and the two list
			// reports stay enabled with nothing selected. SectionId holds the TiposEggrafou value
			// cast to int, the same enum that GetPdf takes.
			var menu = new List<MenuItem>
			{
				new MenuItem { SectionId = (int)TiposEggrafou.Esoda_ApodeixhEsodon, Title = "Επιλεγμένη Απόδειξη", IsDisabled = !anyItemSelected },
				new MenuItem { SectionId = (int)TiposEggrafou.Esoda_KatastasiApodixeon, Title = "Λίστα" },
				new MenuItem { SectionId = (int)TiposEggrafou.Esoda_KatastasiApodixeonAnalytika, Title = "Λίστα αναλυτικά" },
			};
			return menu;
		}

		public async Task<List<ApodeixhEsodonEggrafiDto>?> CreateEggrafesFromOikothenId(long oikothenId)
		{
			var url = baseUrl + $"CreateEggrafesFromOikothenId/{oikothenId}"; ;
			// The oikothen id goes into the path of a GET, so no body is sent, and the result is
			// the receipt lines for that record.
			return await _crudHttpClient.GetJson<List<ApodeixhEsodonEggrafiDto>>(url, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα κατά την ειαγωγή των εγγραφών στην απόδειξη"));
		}

		public async Task<List<ApodeixhEsodonEggrafiDto>> GetEggrafesFromXreoseisGiaEispraxiParastatikou(
			IList<XreoseisGiaEispraxhParastatikouDto> xreoseis)
		{
			// Does the same job as CreateEggrafesFromSelectedXreoseisKatalogou but for charges
			// taken from a document, POSTed to the Parastatikou action.
			var url = baseUrl + "CreateEggrafesFromSelectedXreoseisParastatikou";
			return await _crudHttpClient.PostJson<List<ApodeixhEsodonEggrafiDto>>(url, xreoseis, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα κατά την ειαγωγή των εγγραφών στην απόδειξη"));
		}
	}
}
