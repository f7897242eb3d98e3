/*
 * Client-side service for the expense requests screen that sends HTTP calls to endpoints under
 * /api/aitiseisdapanon/ and returns the deserialized results. Each call goes through the shared
 * CrudHttpClient. The loading calls pass an error callback that shows a toaster error message
 * including the exception text. Column orderings and both menus come back as empty lists.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.ProtogeniAitimata.Dtos;
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.FrontEnd.ViewModels;
using Sotsera.Blazor.Toaster;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
	public class AitiseisDapanonHttpService : IHttpListService<AitisiDapanonDto>
	{
		protected readonly CrudHttpClient _crudHttpClient;
		protected readonly IToaster _toasterSrv;

		private const string _baseUrl = "/api/aitiseisdapanon/";


		public AitiseisDapanonHttpService(CrudHttpClient crudHttpClient, IToaster toaster)
		{
			_toasterSrv = toaster;
			_crudHttpClient = crudHttpClient;
		}


		public async Task<Subset<AitisiDapanonDto>> PagedAndSorted(SubsetRequest subset)
		{
			// Builds the full endpoint and POSTs the SubsetRequest as JSON. The null argument
			// leaves that PostJson parameter unset, and the lambda is the error handler.
			var url = _baseUrl + "GetSubset";
			return await _crudHttpClient.PostJson<Subset<AitisiDapanonDto>>(url, subset, null,
				(url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των δεδομένων: {ex}"));
		}

		public async Task<ICollection<FilterCriteriaDto>> DynamicFilters()
		{
			var url = _baseUrl + "DynamicFilters";
			return await _crudHttpClient.GetJson<ICollection<FilterCriteriaDto>>(url, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των φίλτρων: {ex}"));
		}

		/// <summary>
		/// This overload ignores presetFilters and forwards to the parameterless GET call, so
		/// callers get the same filter set whatever they pass.
		/// </summary>
		public Task<ICollection<FilterCriteriaDto>> DynamicFilters(List<string>? presetFilters = null)
		{
			return DynamicFilters();
		}

		public async Task<ICollection<string>> GetColumnOrderings()
		{
			return new List<string>();
		}

		/// <summary>
		/// Διαβάζει το αίτημα δαπανών με ourd
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public async Task<AitisiDapanonResponse> GetAitisiDapanonById(int id)
		{
			// The id is appended as a path segment, for example id 7 gives
			// "/api/aitiseisdapanon/GetAitisiDapanonById/7".
			var url = _baseUrl + "GetAitisiDapanonById/" + id.ToString();
			return await _crudHttpClient.GetJson<AitisiDapanonResponse>(url, onError: (url, ex) => _toasterSrv.Error(ex, $"Σφάλμα στην φόρτωση των δεδομένων: {ex}"));
		}

		/// <summary>
		/// Μενού λειτουργιών της οθόνης
		/// </summary>
		/// <param name="anyItemSelected"></param>
		/// <returns></returns>
		public List<MenuItem> GetLeitourgiesMenu(bool anyItemSelected)
		{
			return new List<MenuItem>();
		}

		/// <summary>
		/// Μενού εκτυπώσεων της οθόνης
		/// </summary>
		/// <param name="anyItemSelected"></param>
		/// <returns></returns>
		public List<MenuItem> GetEktyposeisMenu(bool anyItemSelected)
		{
			return new List<MenuItem>();
		}
	}
}
